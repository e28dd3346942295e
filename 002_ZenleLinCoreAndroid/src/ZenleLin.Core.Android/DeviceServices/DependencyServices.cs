using Android.App;
using Android.Content;

namespace ZenleLin.Core.Android.DeviceServices
{
    /// <summary>
    /// Device services reached without the IoC container.
    /// </summary>
    public static class DependencyServices
    {
        #region Properties

        public static PreferencesService PreferencesService { get; } = new PreferencesService();

        #endregion
    }

    /// <summary>
    /// Named values kept in the app's shared preferences (the same file as Storage's).
    /// </summary>
    public class PreferencesService
    {
        #region Constants

        const string STR_KVP_SETTINGS_FILE_NAME = "kvpsettings.dat";

        #endregion

        #region Methods

        public void SetValueByKey(string key, string value)
        {
            var editor = Application.Context.GetSharedPreferences(STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private).Edit();
            editor.PutString(key, value);
            editor.Apply();
        }

        #endregion
    }
}
