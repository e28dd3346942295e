/*
 * Obtains pictures asynchronously from the camera or a library, from a URL with optional caching,
 * or from a named local resource.
 */
using System;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
    public interface IImaging
    {
        Task<IQuaralinPicture> GetPicture(ImagesPickerSource source, String assetId = "");

        Task<IQuaralinPicture> DownloadImageFromUrl(String url, bool useCache = true);

        Task<IQuaralinPicture> GetLocalPicture(String pictureName);
    }
}
