/*
 * A full-width status strip with four parts: a no-connection icon, a last-sync label, an outbox
 * count and a progress spinner. Refresh fills these in from the network state, the repository's
 * last successful sync and OutboxService. When LeftText or RightText is set, that text replaces
 * the computed label. Setting SyncInProcess swaps the outbox count for the spinner and then calls
 * Refresh again. Tapping the strip runs SyncNowCommand.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using ZenleLin.Core.Elements;
using MvvmCross.Platform;
using ZenleLin.Core.Resources;
using ZenleLin.Core.AppServices;
using ZenleLin.Sync.Services;
using ZenleLin.Core.DeviceServices;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements {
  /// <summary>
  /// Android specific implementation of the IQuaralinSyncStatusElement.  This view is used
  /// on the bottom of every screen that performs a sync.  It displays the last time
  /// the app synced, the current outbox size.  It also displays an activity indicator
  /// while a sync is in progress.
  /// </summary>
  public class QuaralinSyncStatusElement : LinearLayout, IQuaralinSyncStatusElement {
    private ProgressBar _activityIndicator;
    private TextView _lastSyncStatus;
    private TextView _outboxCount;
    private ImageView _noConnection;
    private bool _syncInProgress;
    private Color _backgroundColor;
    private Color _foregroundColor;
    /// <summary>
    /// A null LeftText or RightText lets Refresh compute that label. Any non-null value, even an
    /// empty string, is shown instead.
    /// </summary>
    private string _leftText;
    private string _rightText;


    public QuaralinSyncStatusElement() : base(global::Android.App.Application.Context) {
      Clickable = true;
      SetGravity(GravityFlags.CenterVertical);
      // The strip fills the parent's width and is a fixed 36 scaled units tall.
      LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, 36.Scaled());

      // A zero width with weight 1 makes the last-sync label take all the spare width. This pushes
      // the outbox count and spinner to the right edge.
      _lastSyncStatus = new TextView(global::Android.App.Application.Context) {
        LayoutParameters = new LinearLayout.LayoutParams(0, LayoutParams.WrapContent, 1f) {
          LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
          TopMargin = 4.Scaled(),
          BottomMargin = 4.Scaled()
        }
      };
      _lastSyncStatus.TextSize = StyleManager.AppFonts.Small.FontSize();
      _outboxCount = new TextView(global::Android.App.Application.Context) {
        LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) {
          RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
          TopMargin = 4.Scaled(),
          BottomMargin = 4.Scaled()
        }
      };
      _outboxCount.TextSize = StyleManager.AppFonts.Small.FontSize();
      _lastSyncStatus.SetTextColor(StyleManager.Instance.ColorSyncStatusForeground.ToAndroid());
      _outboxCount.SetTextColor(StyleManager.Instance.ColorSyncStatusForeground.ToAndroid());


      _activityIndicator = new ProgressBar(global::Android.App.Application.Context) {
        LayoutParameters = new LinearLayout.LayoutParams(24.Scaled(), 24.Scaled()) {
          RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
          TopMargin = 0.Scaled(),
          BottomMargin = 0.Scaled()
        }
      };
      _activityIndicator.SetBackgroundColor(global::Android.Graphics.Color.Transparent);

      _noConnection = new ImageView(global::Android.App.Application.Context) {
        LayoutParameters = new LinearLayout.LayoutParams(32.Scaled(), 32.Scaled()) {
          LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled()
        }
      };
      _noConnection.SetImageDrawable(Resources.GetDrawable(Android.Resource.Drawable.NoConnection));
      // The order of the AddView calls sets the left-to-right order: icon, last sync, outbox
      // count, spinner.
      AddView(_noConnection);

      AddView(_lastSyncStatus);
      AddView(_outboxCount);
      AddView(_activityIndicator);


      SetBackgroundColor(StyleManager.Instance.ColorSyncStatusBackground.ToAndroid());

      // Refresh is async void, so the labels may be filled in after the constructor has returned.
      Refresh();

      Click += (sndr, args) => {
        // Taps do nothing unless a command is assigned and its CanExecute returns true.
        if(SyncNowCommand != null && SyncNowCommand.CanExecute()) {
          SyncNowCommand.Execute();
        }
      };
    }

    /// <summary>
    /// Refresh this instance.  This method gathers the synchronization
    /// status and fills out the various labels to show the last sync time, the
    /// network connection and the status of the outbox.
    /// </summary>
    public async void Refresh() {
      // If the app needs no database, fixed never-synced and zero-outbox texts are shown without
      // any query.
      if(ZenleLin.Core.AppServices.Services.AppInfo.RequiresDatabase) {
        if(ZenleLin.Core.DeviceServices.Services.Networking.IsConnected) {
          _noConnection.Visibility = ViewStates.Gone;
          // Setting the BackgroundColor property both stores the colour and applies it to the
          // view.
          BackgroundColor = StyleManager.Instance.ColorSyncStatusBackground;
        } else {
          SetBackgroundColor(global::Android.Graphics.Color.Red);
          // The red is set on the view and again through the property, so the stored
          // _backgroundColor also becomes red.
          BackgroundColor = ZenleLin.Core.AppServices.Color.ColorFromARGB(255, 255, 0, 0);
          _noConnection.Visibility = ViewStates.Visible;
        }
        if(LeftText == null) {
          var lastSync = await Repo.System.GetLastSuccessfulSyncAsync();
          if(lastSync != null) {
            _lastSyncStatus.Text = string.Format("{0}: {1}", LanguageResources.Sync_LastSync, lastSync.ShortDateDisplay);
          } else {
            // With no successful sync on record, the label shows the never-synced text.
            _lastSyncStatus.Text = LanguageResources.Sync_NeverSync;
          }
        } else {
          _lastSyncStatus.Text = LeftText;
        }

        if(RightText == null) {
          var records = await OutboxService.Instance.GetOutboxCount();
          // For example, with 3 outbox records the label reads the Sync_Outbox resource text
          // followed by ": (3)".
          _outboxCount.Text = string.Format("{0}: ({1})", LanguageResources.Sync_Outbox, records);
        } else {
          _outboxCount.Text = RightText;
        }
      } else {
        _lastSyncStatus.Text = LanguageResources.Sync_NeverSync;
        _outboxCount.Text = string.Format("{0}: ({1})", LanguageResources.Sync_Outbox, 0);
        // The spinner is hidden here even right after SyncInProcess made it visible, because that
        // setter calls Refresh.
        _activityIndicator.Visibility = ViewStates.Gone;
          // This overwrites the defaults set just above whenever an override text is present.
          _lastSyncStatus.Text = LeftText == null ? LanguageResources.Sync_NeverSync : LeftText;
        _outboxCount.Text = RightText == null ? string.Format("{0}: ({1})", LanguageResources.Sync_Outbox, 0) : RightText;
      }
    }

    public IMvxCommand SyncNowCommand { get; set; }


    /// <summary>
    /// True shows the spinner and hides the outbox count, and false does the reverse. Either way,
    /// Refresh then runs again.
    /// </summary>
    public bool SyncInProcess {
      get { return _syncInProgress; }
      set {
        _syncInProgress = value;
        _activityIndicator.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        _outboxCount.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
        Refresh();
      }
    }

    /// <summary>
    /// Caption, IsEnabled, IsVisible, AddSeperator, CaptionVisible and IsButton are only stored.
    /// Nothing in this class reads them.
    /// </summary>
    public string Caption { get; set; }

    public bool IsEnabled { get; set; }

    public bool IsVisible { get; set; }

    public bool AddSeperator { get; set; }

    public bool CaptionVisible { get; set; }

    public bool IsButton { get; set; }

    /// <summary>
    /// Keeps the cross-platform colour and applies its Android conversion to the view.
    /// </summary>
    public Color BackgroundColor {
      get { return _backgroundColor; }
      set {
        _backgroundColor = value;
        SetBackgroundColor(value.ToAndroid());
      }
    }

    /// <summary>
    /// The text colour goes on both labels and replaces the ColorSyncStatusForeground set in the
    /// constructor.
    /// </summary>
    public Color ForegroundColor {
      get { return _foregroundColor; }
      set {
        _foregroundColor = value;
        _lastSyncStatus.SetTextColor(value.ToAndroid());
        _outboxCount.SetTextColor(value.ToAndroid());
      }
    }

    public string LeftText {
      get { return _leftText; }
      set {
        _leftText = value;
        // The text is shown at once. Setting null blanks the label until the next Refresh computes
        // it again.
        _lastSyncStatus.Text = value;
      }
    }

    public string RightText {
      get { return _rightText; }
      set {
        _rightText = value;
        // Works like LeftText, but for the outbox label.
        _outboxCount.Text = value;
      }
    }
  }
}
