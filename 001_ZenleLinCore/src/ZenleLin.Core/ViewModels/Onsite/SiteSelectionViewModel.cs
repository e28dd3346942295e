/*
 * Lets the user pick a site from one of four sources chosen by the static SelectionMode. After a
 * pick, it either hands the site to a queued callback or saves it in the app context and moves on.
 * DidAppear loads _sites for the current mode, then ShowSiteUI acts on the count: with none it
 * shows a popup and closes, with one it picks that site, and with more it shows the list. Search
 * text goes from SearchBarTextChanged to FilterSites, which filters in memory or, in ToSite mode,
 * queries the database again. The static SiteSelectedAction queue is shared by all instances, and
 * SelectionMode must be set before this view model is shown.
 */
using ZenleLin.Core.Database;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Services;

using MvvmCross.Core.ViewModels;
using ZenleLin.Models;
using ZenleLin.Models.Common;
using static ZenleLin.Core.DeviceServices.Services;
using System.Linq.Expressions;
using static ZenleLin.Core.AppServices.Services;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenleLin.Core.ViewModels
{
	public class SiteSelectionViewModel : QuaralinViewModel
	{
		/// <summary>
		/// Navigation parameter key; when true, a normal selection moves on to the sync or home
		/// screen instead of closing.
		/// </summary>
		public const string SITE_SWITCHER = "SITE_SWITCHER";
		/// <summary>
		/// Navigation parameter key; when true, Start shows the back button.
		/// </summary>
		public const string SHOW_BACK_BUTTON = "show_back_button";
		/// <summary>
		/// Static, so a mode set for one navigation remains in force for every later instance until
		/// it is set again.
		/// </summary>
		private static SiteSelectionModes _selectionMode = SiteSelectionModes.OnlineForUser;

		/// <summary>
		/// Defines what should happen after a site is selected.
		/// </summary>
		public static Queue<Action<SiteSummary>> SiteSelectedAction =
			new Queue<Action<SiteSummary>> ();

		#region ctor
		public SiteSelectionViewModel ()
		{
		}
		#endregion


		#region SelectionMode static
		/// <summary>
		/// Determines where we should pick sites from and what happens after a site
		/// is selected.
		/// 
		/// This is implemented as a static property to account for the fact that there's
		/// no API for transfering parameters to new viewmodels via NavigationService.
		/// So we need to preset this value and hope for the best.
		/// Sucks, but what can you do?
		/// </summary>
		public static SiteSelectionModes SelectionMode {
			get{ return _selectionMode; }
			set{ _selectionMode = value; }
		}
		#endregion

		#region Properties

		/// <summary>
		/// Full list loaded by DidAppear for the current mode; it is set to null when the online
		/// call returns no list.
		/// </summary>
		private ObservableCollection<SiteSummary> _sites;
		public ObservableCollection<SiteSummary> AllSites {
			get { return _sites; }
		}

		/// <summary>
		/// List the view binds to; it may be the same instance as _sites when no filter applies.
		/// </summary>
		private ObservableCollection<SiteSummary> _filteredSites;
		public ObservableCollection<SiteSummary> FilteredSites {
			get { return  _filteredSites; }
		}
		#endregion

		#region Event Handlers & Intialization
		protected override void InitFromBundle (IMvxBundle parameters)
		{
			base.InitFromBundle (parameters);
		}
		public override void Start ()
		{
			base.Start ();

			// A queued callback means another screen is waiting for a site, so the user must be
			// able to go back to it.
			if (SiteSelectedAction.Count > 0) {
				/// Means that someone wants a site back!
				IsBackButtonVisible = true;
			}
			if (GetBoolNavParam (SHOW_BACK_BUTTON, false).Value) {
				IsBackButtonVisible = true;
			}
			// Without a back button this screen becomes the navigation root.
			if (!IsBackButtonVisible) {
				ClearBackStack = true;
			}
		}
		#endregion

		#region Abstract methods
		/// <summary>
		/// async void, so callers do not wait for it; each call replaces _filteredSites and then
		/// raises FilteredSites.
		/// </summary>
		private async void FilterSites (string siteName)
		{
			if (string.IsNullOrEmpty (siteName)) {
				if (SelectionMode == SiteSelectionModes.ToSite) {
					// In ToSite mode an empty search queries again rather than reusing _sites,
					// returning only sites that have a SiteMasterIssue row and a description, at
					// most 100, ordered by site id ignoring case.
					_filteredSites = (await Db.Connection.QueryAsync<SiteSummary> (
			@"
select sim.sim_u_row_id, sim_c_site_id SiteId, sim_c_description Description, 
    sim_c_address_1 Address1, sim_c_address_2 Address2,
    sim_c_city City, sim_c_state State, sim_c_zip_code ZipCode,
    sim_c_phone Phone
from SiteMasterTo sim
join SiteMasterIssue smi on sim.sim_u_row_id = smi.sim_u_row_id
where not Description is null 
order by sim_c_site_id collate nocase
limit 100")).ToObservableCollection ();
				}
				else {
					_filteredSites = _sites;
				}
			} else {
				if (SelectionMode == SiteSelectionModes.ToSite) {
					// The text is wrapped as "%text%", so "ab" matches anywhere in the description
					// or site id; the same value is bound to both placeholders.
					_filteredSites = (await Db.Connection.QueryAsync<SiteSummary> (
			@"
select sim.sim_u_row_id, sim_c_site_id SiteId, sim_c_description Description, 
    sim_c_address_1 Address1, sim_c_address_2 Address2,
    sim_c_city City, sim_c_state State, sim_c_zip_code ZipCode,
    sim_c_phone Phone
from SiteMasterTo sim
join SiteMasterIssue smi on sim.sim_u_row_id = smi.sim_u_row_id
where description like ? or SiteId like ? 
order by sim_c_site_id collate nocase
limit 100", string.Format ("%{0}%", siteName), string.Format ("%{0}%", siteName))).ToObservableCollection ();
				}
				else {
					// Case-insensitive substring match that skips null fields, so "north" matches
					// a description of "NORTHGATE".
					_filteredSites = _sites
						.Where (site => (site.Description != null && site.Description.ToLower ().Contains (siteName.ToLower ())) ||
						(site.SiteId != null && site.SiteId.ToLower ().Contains (siteName.ToLower ())))
						.ToObservableCollection ();
				}
			}
			// The field was replaced rather than changed in place, so the binding has to be told
			// to read it again.
			RaisePropertyChanged (() => FilteredSites);
		}

		private async void SelectSite (SiteSummary model)
		{
			// Callback path: exactly one queued action gets the site, and the app context is left
			// unchanged.
			if (SiteSelectedAction.Count > 0) {
				/// If any controls called this View, we now have to call back into them
				/// with the new site's data.
				var action = SiteSelectedAction.Dequeue ();
				action (model);
				Close (this);
				return;
			}
			// Normal path: the choice is saved in the app context before any navigation.
			AppCtx.sim_u_row_id = model.sim_u_row_id;
			AppCtx.SiteId = model.SiteId;
			AppCtx.State = AppContext.AppStates.SiteSelected;
			await AppCtx.SaveAsync ();

			// The usage id has the form "SiteId|UserName", for example "S01|admin".
			Usage.SetUserId (String.Concat (AppContext.Current.SiteId, "|", AppContext.Current.User.UserName));

			if (GetBoolNavParam (SITE_SWITCHER).Value) {
				// Takes this screen off the back stack so the next screen takes its place.
				DropThisFromBackStack = true;
				if (AppInfo.RequiresDatabase) {
					// When the app needs a database, the sync screen opens in "initialsync" mode;
					// otherwise the home screen opens directly.
					ShowViewModel (
						AppInfo.GetSyncViewModelType (), 
						new MvxBundle (
							new Dictionary<string, string> { 
								{ "mode", "initialsync" }
							})
					);
				} else {
					ShowViewModel (AppInfo.GetHomeViewModelType ());
				}
			} else {
				Close (this);
			}
		}
		#endregion

		#region DataBinding
		/// <summary>
		/// Generic event handler that displays a site-selecting Dialog
		/// and handles different site-selection modes.
		/// </summary>
		private async Task ShowSiteUI ()
		{
			// A null list and an empty list are handled the same way: the stored SITECOUNT becomes
			// 0 and the screen closes.
			if (_sites == null || _sites.Count == 0) {
				Popups.ShowPopup (LanguageResources.Sites_NoSites);
				await Storage.StoreKVPAsync ("SITECOUNT", 0);
				Close (this);
			} else if( _sites.Count == 1){
				await Storage.StoreKVPAsync ("SITECOUNT", _sites.Count);
				// SelectSite is async void, so it is not awaited here; it runs the callback and
				// closes the screen.
				if (SiteSelectedAction.Count > 0) {
					SelectSite (_sites.First ());
					return;
				}
				// Same saving step as in SelectSite, but without the usage id; navigation here
				// depends on IsBackButtonVisible rather than SITE_SWITCHER.
				AppCtx.sim_u_row_id = _sites.First ().sim_u_row_id;
				AppCtx.SiteId = _sites.First ().SiteId;
				AppCtx.State = AppContext.AppStates.SiteSelected;
				await AppCtx.SaveAsync ();

				if(!IsBackButtonVisible) {
					DropThisFromBackStack = true;
					if (AppInfo.RequiresDatabase) {
						ShowViewModel (
							AppInfo.GetSyncViewModelType (), 
							new MvxBundle (
								new Dictionary<string, string> { 
									{ "mode", "initialsync" }
								})
						);
					} else {
						ShowViewModel (AppInfo.GetHomeViewModelType ());
					}
				}else{
					Close (this);
				}
			} else {
				// With more than one site, the whole list is shown unfiltered.
				_filteredSites = _sites; 
			}

			RaisePropertyChanged (() => AllSites);
			RaisePropertyChanged (() => FilteredSites);
			Redraw ();
		}
        
        /// <summary>
		/// Gets the sites to select from via web service call and
		/// calls ShowSiteUI to display a site-selecting dialog.
		/// </summary>
        private async Task OnlineSiteSelection()
        {
            // The service call runs inside PerformNetworkOperation, and _sites is set within that
            // operation.
            await PerformNetworkOperation(async () => {
                var sites = await Services.Site.GetUserSites(AppCtx.User.usm_u_row_id);
                if (sites != null)
                {
                    // Maps the service's column-style fields onto the SiteSummary display model.
                    _sites = sites.Select(site => new SiteSummary
                    {
                        SiteId = site.sim_c_site_id,
                        Description = site.sim_c_description,
                        sim_u_row_id = site.sim_u_row_id,
                        City = site.sim_c_city,
                        State = site.sim_c_state,
                        Address1 = site.sim_c_address_1,
                        Address2 = site.sim_c_address_2,
                        ZipCode = site.sim_c_zip_code,
                        Phone = site.sim_c_phone
                    }).ToObservableCollection();
                }else {
                    // A null result leaves no sites, so ShowSiteUI then takes its no-sites branch.
                    _sites = null;
                }
            });
        }
		#endregion
		#region DataBinding and Commands
		/// <summary>
		/// Runs on every appearance, so the list is loaded again and the single-site and empty
		/// cases are checked again each time.
		/// </summary>
		public override async void DidAppear ()
		{
			base.DidAppear ();
			SiteSelectionModes mode = SelectionMode;
			switch (mode) {
			// Every local SiteMaster row, ordered by description ignoring case.
			case SiteSelectionModes.LocalSiteMaster:
				IsBusy = true;
				var sites_from_local_db = await Db.Connection.QueryAsync<SiteSummary> (
					@"select sim_u_row_id, sim_c_site_id SiteId, sim_c_description Description, 
    sim_c_address_1 Address1, sim_c_address_2 Address2,
    sim_c_city City, sim_c_state State, sim_c_zip_code ZipCode,
    sim_c_phone Phone
   from SiteMaster 
  order by sim_c_description collate nocase");
				_sites = sites_from_local_db.ToObservableCollection ();
				IsBusy = false;
				break;

			case SiteSelectionModes.OnlineForUser:
				await OnlineSiteSelection ();
				break;

			// At most 100 SiteMasterTo rows that have a description, ordered by site id; the
			// ToSite search in FilterSites adds a join with SiteMasterIssue.
			case SiteSelectionModes.ToSite:
				IsBusy = true;
				var sites_to = await Db.Connection.QueryAsync<SiteSummary> (@"select sim_u_row_id, sim_c_site_id SiteId, sim_c_description Description, 
    sim_c_address_1 Address1, sim_c_address_2 Address2,
    sim_c_city City, sim_c_state State, sim_c_zip_code ZipCode,
    sim_c_phone Phone
  from  SiteMasterTo 
  where not Description is null 
  order by sim_c_site_id collate nocase limit 100");
				_sites = sites_to.ToObservableCollection ();
				IsBusy = false;
				break;

			// Only sites joined to SiteMasterIssue, with no row limit.
			case SiteSelectionModes.Issue:
				IsBusy = true;

				var all_sites_issued = await Db.Connection.QueryAsync<SiteSummary> (@"select sim.sim_u_row_id, sim_c_site_id SiteId, sim_c_description Description, 
    sim_c_address_1 Address1, sim_c_address_2 Address2,
    sim_c_city City, sim_c_state State, sim_c_zip_code ZipCode,
    sim_c_phone Phone
    from SiteMasterTo sim
    join SiteMasterIssue smi on sim.sim_u_row_id = smi.sim_u_row_id
    where not Description is null 
   order by sim_c_site_id collate nocase");
				_sites = all_sites_issued.ToObservableCollection ();
				IsBusy = false;
				break;
			}
			// A mode not handled above leaves _sites as it was before ShowSiteUI runs.
			IsBusy = true;
			await ShowSiteUI ();
			IsBusy = false;

		}
		public override void DidDisappear ()
		{
			base.DidDisappear ();
			// Removes one pending callback so a later instance does not treat it as a request; if
			// SelectSite has already dequeued one, any further queued callback is also removed
			// here.
			if (SiteSelectedAction.Count > 0) {
				SiteSelectedAction.Dequeue ();
			}
		}

		public IMvxCommand SiteSelectedCommand {
			get {
				// A new command object is built on every read of the property.
				return new MvxCommand<SiteSummary> (model => {
					SelectSite (model);
				});
			}
		}
		#endregion

		#region Search
		private string _filterText = string.Empty;

		public override void SearchBarTextChanged (string searchText)
		{
			base.SearchBarTextChanged (searchText);
			// Filters only when the text changes; since _filterText starts empty, an initial empty
			// search does nothing.
			if (_filterText != searchText) {
				_filterText = searchText;
				FilterSites (_filterText);
			}
		}
		#endregion

		#region Model
		/// <summary>
		/// Row model filled from the SQL queries, where the column aliases match these property
		/// names, or mapped from the site service.
		/// </summary>
		public class SiteSummary : QuaralinModelBase
		{  
			public SiteSummary ()
			{
				
			}

			public Guid sim_u_row_id { get; set; }
			public string SiteId { get; set; }
			public string Description { get; set; }
			public string Address1 { get; set; }
			public string Address2 { get; set; }
			public string City { get; set; }
			public string State { get; set; }
			public string ZipCode { get; set; }
			public string Phone { get; set; }

			/// <summary>
			/// Joins Address1 and Address2 as "Address1, Address2"; when only Address2 is set, for
			/// example "Suite 5", the result is ", Suite 5".
			/// </summary>
			public string AddressLineOneDisplay {
				get {
					var addressLine = string.Empty;
					if (!string.IsNullOrEmpty (Address1)) {
						addressLine = Address1;
					}
					if (!string.IsNullOrEmpty (Address2)) {
						addressLine = string.Format ("{0}, {1}", addressLine, Address2);
					}
					return addressLine;
				}
			}
			/// <summary>
			/// City "Austin", State "TX" and ZipCode "78701" give "Austin, TX 78701"; State alone
			/// gives "TX", and ZipCode alone gives " 78701" with a leading space.
			/// </summary>
			public string AddressLineTwoDisplay {
				get {
					var addressLine = string.Empty;
					if (!string.IsNullOrEmpty (City)) {
						addressLine = City;
					}
					if (!string.IsNullOrEmpty (State)) {
						addressLine = string.Format ("{0}{1}{2}", 
							addressLine, 
							addressLine.Length == 0 ? string.Empty : ", ",
							State);
					}
					if (!string.IsNullOrEmpty (ZipCode)) {
						addressLine = string.Format ("{0} {1}", addressLine, ZipCode);
					}
					return addressLine;
				}
			}
			/// <summary>
			/// Gives "Main Depot (S01)" when SiteId is set, and just Description (which may be
			/// null) when it is not.
			/// </summary>
			public string SiteDisplay {
				get{ 
					if (string.IsNullOrEmpty (SiteId)) {
						return Description;
					} else {
						return string.Format ("{0} ({1})", Description, SiteId);
					}
				}
			}
		}
		#endregion
	}
}
