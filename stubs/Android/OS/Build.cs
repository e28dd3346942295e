// Stand-in for Android.OS.Build (Mono.Android): the device, a stand-in handset, runs Android 6.0 (API level 23).
namespace Android.OS
{
    public static class Build
    {
        public const string Manufacturer = "StandIn";

        public const string Model = "StandIn Handset";

        public static class VERSION
        {
            public const string Release = "6.0";

            public static int SdkInt
            {
                get { return 23; }
            }
        }
    }
}
