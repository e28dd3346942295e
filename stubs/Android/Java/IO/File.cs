// Stand-in for Java.IO.File (Mono.Android): a path on the device's file system (here the host's).
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        #region Constructors

        internal File(string path)
        {
            Path = path;
        }

        public File(File parent, string child)
        {
            // A null parent throws here, unlike Java's File, which treats it as new File(child).
            Path = System.IO.Path.Combine(parent.Path, child);
        }

        #endregion

        #region State

        public string Path { get; }

        #endregion

        #region Methods

        public bool Exists()
        {
            return System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        }

        public bool Mkdirs()
        {
            if (Exists())
            {
                return false;
            }
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }

        #endregion
    }
}
