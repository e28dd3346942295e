// Stand-in for the generated resource class of Raygun4Net's Xamarin.Android library: the id of its one resource,
// which the application's Resource.UpdateIdValues() overwrites with its own.
namespace Mindscape.Raygun4Net.Xamarin.Android
{
    public partial class Resource
    {
        public partial class String
        {
            public static int library_name = 2131099648;
        }
    }
}
