// Stand-in for the image helper the sync code resolves from Mvx (an MvvmCross plugin service):
// reads an image given its address. The DownloadCache plugin's loader registers one (Plugins/DownloadCache).
using System.IO;
using System.Threading.Tasks;

namespace MvvmCross.Platform
{
    /// <summary>
    /// This stub gives a Stream, unlike MvvmCross's image helper, which returns a Task&lt;T&gt; of
    /// the image itself.
    /// </summary>
    public interface IMvxImageHelper<T>
    {
        Task<Stream> GetImageStreamAsync(string url);
    }
}
