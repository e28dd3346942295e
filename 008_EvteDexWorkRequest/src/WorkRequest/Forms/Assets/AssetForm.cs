/*
 * Declares an empty asset form class with only a parameterless constructor.
 */
namespace EvteDex.WorkRequest.Forms.Assets
{
    class AssetForm
    {
        public AssetForm()
        {
        }
    }
}
