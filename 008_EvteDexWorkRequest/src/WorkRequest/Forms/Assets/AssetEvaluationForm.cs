/*
 * Declares an empty form class with only a parameterless constructor.
 */
namespace EvteDex.WorkRequest.Forms.Assets
{
    class AssetEvaluationForm
    {
        public AssetEvaluationForm()
        {
        }
    }
}
