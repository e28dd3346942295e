using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Android.AppServices
{
    /// <summary>
    /// The app's map of view models to the activity that shows them and to their form, and the translation of a
    /// navigation request into the intent that starts that activity (the request travels in the intent).
    /// </summary>
    public class QuaralinAndroidViewsContainer : QuaralinViewContainer, IMvxAndroidViewsContainer, IMvxAndroidViewModelRequestTranslator
    {
        #region Fields

        private readonly Context _applicationContext;

        #endregion

        #region Constructor

        public QuaralinAndroidViewsContainer(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        #endregion

        #region Methods

        public Intent GetIntentFor(MvxViewModelRequest request)
        {
            return new Intent(_applicationContext, GetViewType(request.ViewModelType)).PutViewModelRequest(request);
        }

        #endregion
    }
}
