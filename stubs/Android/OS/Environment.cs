// Stand-in for Android.OS.Environment (Mono.Android): the shared external storage is the folder "sdcard" in the app's
// personal folder (SpecialFolder.Personal), so that one data folder holds everything of a run.
namespace Android.OS
{
    public static class Environment
    {
        public static string DirectoryPictures
        {
            get { return "Pictures"; }
        }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var personal = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            return new Java.IO.File(System.IO.Path.Combine(personal, "sdcard", type));
        }
    }
}
