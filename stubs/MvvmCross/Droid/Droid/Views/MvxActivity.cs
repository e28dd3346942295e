// Stand-in for MvvmCross 4's MvxActivity: an Android activity that shows a view model.
// OnCreate runs the app's MvxAndroidSetup once (the first activity does it), then, when the intent carries a
// request (see MvxAndroidViewModelRequestExtensions) and no view model was set by code, loads the view model through
// the core loader (parameterless constructor, every Init, Start). Setting ViewModel sets the binding context's
// DataContext and then calls OnViewModelSet, the hook where a subclass builds its screen. The lifecycle is reported
// to the registered IMvxAndroidActivityLifetimeListener, which keeps IMvxAndroidCurrentTopActivity current.
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace MvvmCross.Droid.Views
{
    public class MvxActivity : Activity, IMvxView, IMvxBindingContextOwner
    {
        #region Fields

        private IMvxViewModel _viewModel;

        #endregion

        #region Constructor

        public MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext();
        }

        #endregion

        #region Properties

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                BindingContext.DataContext = value;
                OnViewModelSet();
            }
        }

        #endregion

        #region Methods

        protected virtual void OnViewModelSet()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            MvxAndroidSetup.EnsureInitialized();
            Listener?.OnCreate(this);
            var request = Intent.GetViewModelRequest();
            if (request != null && ViewModel == null)
            {
                ViewModel = new MvxViewModelLoader().LoadViewModel(request);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            Listener?.OnStart(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            Listener?.OnResume(this);
        }

        protected override void OnDestroy()
        {
            Listener?.OnDestroy(this);
            base.OnDestroy();
        }

        private static IMvxAndroidActivityLifetimeListener Listener
        {
            get
            {
                IMvxAndroidActivityLifetimeListener listener;
                return Mvx.TryResolve(out listener) ? listener : null;
            }
        }

        #endregion
    }
}
