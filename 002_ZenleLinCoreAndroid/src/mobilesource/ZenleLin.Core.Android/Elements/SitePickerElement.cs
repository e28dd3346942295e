/*
 * Lets the user pick a site and shows the chosen site's description. A tap opens the site
 * selection screen through MvvmCross, after first queuing a callback that stores the picked site's
 * id in sim_u_row_id. RefreshSiteLabel is a separate step that turns that id into label text with
 * a database lookup. The id can also be read and written through Value, GetValue and SetValue.
 */
using System;
using System.Linq;
using Android.Widget;
using Android.Graphics;
using ZenleLin.Core.Elements;
using Android.Views;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Resources;
using MvvmCross.Platform;
using MvvmCross.Core.Views;
using ZenleLin.Core.Database;
using ZenleLin.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements {
  /// <summary>
  /// The android site picker element.  This element inherits from the
  /// QuaralinPickerBase and displays the description of the selected site.
  /// </summary>
  public class QuaralinSitePickerElement : QuaralinPickerBase, IQuaralinSitePickerElement {
    public QuaralinSitePickerElement() {
    }

    public Guid? sim_u_row_id { get; set; }

    protected override void PickerTapped() {
      ShowSiteSelectorView();
    }

    private void ShowSiteSelectorView() {
      // The mode and callback are set on SiteSelectionViewModel before the request is dispatched,
      // so the selection screen has them when it opens.
      SiteSelectionViewModel.SelectionMode = SelectionMode;
      SiteSelectionViewModel.SiteSelectedAction.Enqueue((site) => {
        // The callback only stores the id. The label text changes when RefreshSiteLabel is next
        // called.
        sim_u_row_id = site.sim_u_row_id;
      });

      var request = new MvxViewModelRequest { ViewModelType = typeof(SiteSelectionViewModel) };
      Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
    }

    /// <summary>
    /// Because this is async void, callers cannot await it, and the label changes only after the
    /// query completes.
    /// </summary>
    public async void RefreshSiteLabel() {
      if(ValueTextView != null) {
        var value = LanguageResources.Sites_PleaseSelectSite;
        if(sim_u_row_id.HasValue) {
          var query = string.Empty;

          switch(SelectionMode) {
          case SiteSelectionModes.Receiving:
            query = @"select sim_c_description from SiteMasterTo where sim_u_row_id = ? collate nocase";
            break;
          case SiteSelectionModes.Issuing:
            query = @"select sim_c_description 
                                from SiteMasterTo sim
                                join SiteMasterIssue smi on sim.sim_u_row_id = smi.sim_u_row_id
                                where sim.sim_u_row_id = ? collate nocase";
            break;
          default:
            query = @"select sim_c_description from SiteMaster where sim_u_row_id = ? collate nocase";
            break;
          }

          var name = await Db.Connection.ExecuteScalarAsync<string>(
            query,
            sim_u_row_id.Value
          );
          // A null or empty result keeps the please-select placeholder text.
          if(!string.IsNullOrEmpty(name)) {
            value = name;
          }
        }

        ValueTextView.Text = value;
        // The colour depends only on whether an id is set. So an id whose lookup returned nothing
        // still shows the placeholder in the normal foreground colour.
        ValueTextView.SetTextColor(sim_u_row_id.HasValue ? StyleManager.Instance.ColorForeground.ToAndroid() : StyleManager.Instance.ColorForegroundSubtle.ToAndroid());
      }
    }

    public SiteSelectionModes SelectionMode { get; set; }

    public bool ScanSelectEnabled { get; set; }

    public Guid? Value {
      get { return sim_u_row_id; }
      set { sim_u_row_id = value; }
    }

    public object GetValue() {
      if(sim_u_row_id.HasValue) {
        // Returns the Guid boxed as an object, or null when no site is set.
        return sim_u_row_id;
      }

      return null;
    }

    public void SetValue(object value) {
      if(value != null) {
        // A non-null value that is not a Guid makes the cast throw InvalidCastException.
        sim_u_row_id = (Guid)value;
      } else {
        sim_u_row_id = null;
      }
    }
  }
}
