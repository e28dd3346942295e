// Stand-in for MvvmCross 4's views, view finders, presenter and view dispatcher.
// Hooks for the platform part:
//   - IMvxViewPresenter: Show(request) opens the screen of request.ViewModelType;
//     ChangePresentation(hint) handles MvxClosePresentationHint (finish the screen hosting
//     hint.ViewModelToClose).
//   - IMvxViewDispatcher: what view models navigate through (Mvx.Resolve<IMvxViewDispatcher>());
//     register one, e.g. Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher(presenter)),
//     which hands each call to the presenter on the UI thread (MvxMainThread).
//   - IMvxView: a screen that shows a view model.
using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.Views
{
    public interface IMvxView
    {
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxViewFinder
    {
        Type GetViewType(Type viewModelType);
    }

    public interface IMvxViewsContainer : IMvxViewFinder
    {
    }

    public abstract class MvxViewsContainer
    {
    }

    public interface IMvxViewPresenter
    {
        void Show(MvxViewModelRequest request);

        void ChangePresentation(MvxPresentationHint hint);
    }

    public interface IMvxViewDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);

        bool ChangePresentation(MvxPresentationHint hint);
    }

    public class MvxViewDispatcher : IMvxViewDispatcher
    {
        #region Fields

        private readonly IMvxViewPresenter _presenter;

        #endregion

        #region Constructor

        public MvxViewDispatcher(IMvxViewPresenter presenter)
        {
            _presenter = presenter;
        }

        #endregion

        #region Methods

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            MvxMainThread.Run(() => _presenter.Show(request));
            return true;
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            MvxMainThread.Run(() => _presenter.ChangePresentation(hint));
            return true;
        }

        #endregion
    }
}
