/*
 * Exposes one shared instance each of the image repository, picture service and session service as
 * static Repo properties. The instances are created once with the class and handed unchanged to
 * every caller.
 */
using ZenleLin.Repository.Modules;

namespace ZenleLin
{
    public static partial class Repo
    {
        #region Sync modules

        private static readonly ImageRepository _imageRepo = new ImageRepository();
        private static readonly PicturesService _pictures = new PicturesService();
        private static readonly SessionService _session = new SessionService();

        public static ImageRepository ImageRepo
        {
            get { return _imageRepo; }
        }

        public static PicturesService Pictures
        {
            get { return _pictures; }
        }

        public static SessionService Session
        {
            get { return _session; }
        }

        #endregion
    }
}
