using System.Collections.Generic;
using Android.App;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Android.AppServices
{
    /// <summary>
    /// Shows a view model in the activity the views container maps it to (QuaralinDialogViewController), with the
    /// form the container maps it to: the form's type travels in the intent (FORM_TYPE) and the controller sets it
    /// as its CurrentForm once its view model is loaded. ACTION=DROPALL (in the presentation or the parameter
    /// values) clears the back stack, ACTION=DROPCURRENT finishes the current screen; a close hint finishes the
    /// screen showing that view model.
    /// </summary>
    public class QuaralinAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        #region Constants

        public const string FORM_TYPE = "QUARALIN_FORM_TYPE";

        private const string ACTION = "ACTION";
        private const string DROPALL = "DROPALL";
        private const string DROPCURRENT = "DROPCURRENT";

        #endregion

        #region Methods

        public void Show(MvxViewModelRequest request)
        {
            // The registered views container must be a QuaralinViewContainer, or this cast throws.
            var container = (QuaralinViewContainer)Mvx.Resolve<IMvxAndroidViewsContainer>();
            var intent = Mvx.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request);
            // The form type goes in by assembly-qualified name so the activity can load the type
            // from the string.
            intent.PutExtra(FORM_TYPE, container.GetFormType(request.ViewModelType).AssemblyQualifiedName);

            // A presentation value wins over a parameter value.
            var action = GetAction(request.PresentationValues) ?? GetAction(request.ParameterValues);
            if (action == DROPALL)
            {
                // Android honours ClearTask only together with NewTask; the new screen becomes the
                // only one in the task.
                intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            }

            var current = CurrentActivity;
            if (current == null)
            {
                // Android requires NewTask when starting from the application context rather than
                // an activity.
                intent.AddFlags(ActivityFlags.NewTask);
            }
            (current ?? Application.Context).StartActivity(intent);
            // The current screen is finished only after the next one has been started.
            if (action == DROPCURRENT && current != null)
            {
                current.Finish();
            }
        }

        public void ChangePresentation(MvxPresentationHint hint)
        {
            var close = hint as MvxClosePresentationHint;
            var current = CurrentActivity;
            var view = current as IMvxView;
            // A close hint for any view model other than the top screen's is ignored.
            if (close != null && view != null && view.ViewModel == close.ViewModelToClose)
            {
                current.Finish();
            }
        }

        private static Activity CurrentActivity
        {
            get
            {
                IMvxAndroidCurrentTopActivity top;
                return Mvx.TryResolve(out top) ? top.Activity : null;
            }
        }

        private static string GetAction(IDictionary<string, string> values)
        {
            string action;
            // Null values or no ACTION key give null, which matches neither action.
            return values != null && values.TryGetValue(ACTION, out action) ? action : null;
        }

        #endregion
    }
}
