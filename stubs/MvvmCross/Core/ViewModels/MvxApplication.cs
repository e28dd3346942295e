// Stand-in for MvvmCross 4's application and app start. MvxAppStart<T>.Start shows T through the
// view dispatcher; nothing starts it on its own (the platform's launcher screen shows the first
// view model itself).
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxApplication
    {
    }

    public abstract class MvxApplication : IMvxApplication
    {
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        #region Methods

        public void Start(object hint = null)
        {
            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest { ViewModelType = typeof(TViewModel) });
        }

        #endregion
    }
}
