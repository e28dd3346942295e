/*
 * Status bar element with left and right text, colours, an in-progress flag and a command that
 * starts a sync on demand.
 */
using System;

using MvvmCross.Core.ViewModels;

using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Elements
{
	public interface IQuaralinSyncStatusElement : IQuaralinElement
    {
        IMvxCommand SyncNowCommand { get; set; }

        Boolean SyncInProcess { get; set; }

        Color BackgroundColor { get; set; }

        Color ForegroundColor { get; set; }

        String LeftText { get; set; }

        String RightText { get; set; }
    }
}
