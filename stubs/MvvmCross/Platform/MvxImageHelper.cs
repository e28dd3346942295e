// Stand-in for the image helper the sync code resolves from Mvx (an MvvmCross plugin service):
// reads an image given its address. Nothing in the project registers one.
using System.IO;
using System.Threading.Tasks;

namespace MvvmCross.Platform
{
    public interface IMvxImageHelper<T>
    {
        Task<Stream> GetImageStreamAsync(string url);
    }
}
