// Stand-in for MvvmCross 4's Android views, presenter and request translator (MvvmCross.Droid.Views).
// How a request travels: the translator (IMvxAndroidViewModelRequestTranslator, registered by the setup) turns a
// request into an Intent for the activity type the views container finds (GetViewType) and puts the request into
// the intent's extras (intent.PutViewModelRequest(request), extra "MvxLaunchData"); the presenter starts that intent;
// the started MvxActivity reads it back in OnCreate (intent.GetViewModelRequest()) and loads its view model.
using Android.Content;
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;

namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public interface IMvxAndroidViewsContainer : IMvxViewsContainer
    {
    }

    public interface IMvxAndroidViewModelRequestTranslator
    {
        Intent GetIntentFor(MvxViewModelRequest request);
    }

    public static class MvxAndroidViewModelRequestExtensions
    {
        #region Fields

        public const string ExtraName = "MvxLaunchData";

        #endregion

        #region Methods

        public static Intent PutViewModelRequest(this Intent intent, MvxViewModelRequest request)
        {
            return intent.PutExtra(ExtraName, new RequestParcel(request));
        }

        /// <summary>The request the intent carries, or null (e.g. the launcher's intent).</summary>
        public static MvxViewModelRequest GetViewModelRequest(this Intent intent)
        {
            var parcel = intent?.Extras?.Get(ExtraName) as RequestParcel;
            return parcel?.Request;
        }

        #endregion

        #region Parcel

        private sealed class RequestParcel : Java.Lang.Object, IParcelable
        {
            public RequestParcel(MvxViewModelRequest request)
            {
                Request = request;
            }

            public MvxViewModelRequest Request { get; private set; }
        }

        #endregion
    }
}
