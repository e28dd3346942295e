/*
 * Declares an empty list form class with only a parameterless constructor.
 */
namespace EvteDex.WorkRequest.Forms.Assets
{
    class AssetEvaluationListForm
    {
        public AssetEvaluationListForm()
        {
        }
    }
}
