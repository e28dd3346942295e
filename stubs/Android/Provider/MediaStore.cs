// Stand-in for Android.Provider.MediaStore (Mono.Android): the constants of the camera intent and the media columns.
// No camera app is installed: such an intent becomes an Android.StandIn.ExternalRequest that a device program answers.
namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            public static class Media
            {
                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }
    }
}
