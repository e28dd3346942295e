// Stand-in for the generated resource class of ZXing.Net.Mobile (ZXing.Mobile.Resource): the ids of the library's
// resources, which the application's Resource.UpdateIdValues() overwrites with its own.
namespace ZXing.Mobile
{
    public partial class Resource
    {
        static Resource()
        {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public partial class Id
        {
            public static int contentFrame = 2131034114;

            static Id()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
        }

        public partial class Layout
        {
            public static int zxingscanneractivitylayout = 2130903041;

            public static int zxingscannerfragmentlayout = 2130903042;

            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
        }
    }
}
