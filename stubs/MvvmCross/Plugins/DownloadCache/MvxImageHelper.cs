// Stand-in for MvvmCross 4's DownloadCache plugin as the project uses it: its loader registers the image helper
// (IMvxImageHelper<string>), which reads an image kept on the device from its local file path.
using System.IO;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.DownloadCache
{
    public class MvxLocalFileImageHelper : IMvxImageHelper<string>
    {
        #region Methods

        public Task<Stream> GetImageStreamAsync(string url)
        {
            // Reads only a local file path, with no download or caching, unlike the DownloadCache
            // plugin's helpers, which also fetch remote addresses.
            return Task.Run(() => (Stream)new MemoryStream(File.ReadAllBytes(url)));
        }

        #endregion
    }

    public class PluginLoader : IMvxPluginLoader
    {
        #region Fields

        private static readonly PluginLoader _instance = new PluginLoader();

        #endregion

        #region Properties

        public static PluginLoader Instance
        {
            get { return _instance; }
        }

        #endregion

        #region Methods

        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxImageHelper<string>>())
            {
                Mvx.RegisterSingleton<IMvxImageHelper<string>>(new MvxLocalFileImageHelper());
            }
        }

        #endregion
    }
}
