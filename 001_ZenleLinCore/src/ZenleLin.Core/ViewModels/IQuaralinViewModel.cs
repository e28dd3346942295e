/*
 * MvvmCross view model contract adding events a view can subscribe to for redraws, busy state,
 * scrolling, menu and keyboard hiding.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.Services;
using ZenleLin.Core.Utils;
using System;
using System.Threading.Tasks;

namespace ZenleLin.Core.ViewModels
{
    public interface IQuaralinViewModel : IMvxViewModel
    {
        event EventHandler RequestRedraw;
        /// <summary>
        /// OnBusy carries a string argument, while OnNotBusy carries none.
        /// </summary>
        event EventHandler<string> OnBusy;
        event EventHandler<bool> OnChangeScollingEnabled;
        event EventHandler OnNotBusy;
        event EventHandler RedrawHeader;
        event EventHandler<bool> HideMenuEvent;
        event EventHandler HideKeyboardEvent;
        /// <summary>
        /// DoneWasClicked returns a bool to its caller, while CancelWasClicked returns nothing.
        /// </summary>
        bool DoneWasClicked();
        bool IsDoneVisible { get; }
        bool IsCancelVisible { get; }
        bool IsBackButtonVisible { get; }
        void CancelWasClicked();
        void ConnectivityChanged();
        /// <summary>
        /// Refresh is asynchronous and returns a Task to await.
        /// </summary>
        Task Refresh(); 
    }
}
