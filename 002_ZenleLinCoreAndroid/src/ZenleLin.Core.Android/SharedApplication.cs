using Android.App;

namespace ZenleLin.Core.Android
{
    /// <summary>
    /// Base of the apps' Application classes: the application object, whose context the app's setup is given.
    /// </summary>
    public class SharedApplication : Application
    {
    }
}
