/*
 * Messenger message that carries a show or hide action together with optional message text.
 */
using System;

using MvvmCross.Plugins.Messenger;

namespace ZenleLin.Core.Helpers
{
    public class BusyMessage : MvxMessage
    {
        #region Enum

        /// <summary>
        /// Busy has the same value as Show, and HideBusy the same as Hide; an Action that is never
        /// set reads as Show.
        /// </summary>
        public enum ActionTypes { Show, Hide, Busy = Show, HideBusy = Hide }

        #endregion

        #region Properties

        public ActionTypes Action { get; set; }
        public string Message { get; set; }

        #endregion

        #region Constructor

        public BusyMessage(object sender) : base(sender) 
        {

        }
        #endregion
    }
}
