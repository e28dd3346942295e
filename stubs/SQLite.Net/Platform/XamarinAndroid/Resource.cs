// Stand-in for SQLite.Net-PCL's generated SQLite.Net.Platform.XamarinAndroid.Resource (ids the app's Resource.designer.cs assigns).
namespace SQLite.Net.Platform.XamarinAndroid
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
