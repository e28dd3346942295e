// Stand-in for Android.OS.Build (Mono.Android): the device runs Android 6.0 (API level 23).
namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            public static int SdkInt
            {
                get { return 23; }
            }
        }
    }
}
