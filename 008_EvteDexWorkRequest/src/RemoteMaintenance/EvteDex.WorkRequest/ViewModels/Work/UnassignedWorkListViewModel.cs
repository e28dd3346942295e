/*
 * A view model that fetches the work orders with no assignee and presents a filtered view of them.
 * Start clears the search text and loads the full list through the base class's network wrapper.
 * After that, search-bar edits and filter-option picks both run FilterWorkList. FilterWorkList
 * applies a description search and then one category filter, builds FilteredUnassignedWorkOrders,
 * and raises the visibility properties. Picking an order opens the detail view model with that
 * order as its parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using ZenleLin.Models.Work;
using System.Collections.ObjectModel;
using ZenleLin.Core;
using ZenleLin.Core.Models;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class UnassignedWorkListViewModel : MaintenanceViewModel
    {

        /// <summary>
        /// The search text currently applied to descriptions. Start resets it to empty, and an
        /// empty value turns the description stage off.
        /// </summary>
        private string _workOrderFilter;
        /// <summary>
        /// The last search-bar text seen. Because it starts as empty, an empty first text-changed
        /// event does not trigger a refilter.
        /// </summary>
        private string _filterText = String.Empty;

        private ObservableCollection<WorkOrderMaster> _unassignedWorkOrders;
        /// <summary>
        /// This can be the same instance as _unassignedWorkOrders: a load, or no search text with
        /// the "A" option, leaves it pointing at the full list.
        /// </summary>
        private ObservableCollection<WorkOrderMaster> _filteredUnassignedWorkOrderList;

        #region Public Methods

        public UnassignedWorkListViewModel()
        {
        }

        /// <summary>
        /// The description search is cleared before the load, so the first result shows every
        /// fetched order.
        /// </summary>
        public override async void Start()
        {
            base.Start();

            _searchResultsInitialized = false;

            _workOrderFilter = String.Empty;
            await PerformNetworkOperation(LoadUnassignedWorkOrders);
        }

        public override void SearchBarTextChanged(string searchText)
        {
            base.SearchBarTextChanged(searchText);

            // Refilters only when the text really differs, so repeated events with the same text
            // do no work.
            if (_filterText != searchText)
            {
                _filterText = searchText;
                SearchWorkOrderDescriptions(_filterText);
            }
        }
        #endregion

        #region Public Attributes

        /// <summary>
        /// Filters in two stages, each narrowing the previous result. First, orders whose
        /// description contains the search text, ignoring case through ToLower. Then the selected
        /// option's rule. For "D7", "PD" and "TW", an order with no due date yields a null
        /// DateTime?, and comparisons with null are false, so such orders are always dropped.
        /// </summary>
        private void FilterWorkList()
        {
            if (!string.IsNullOrEmpty(_workOrderFilter))
            {
                _filteredUnassignedWorkOrderList = _unassignedWorkOrders.Where(uwo => uwo.wom_c_description.ToLower().Contains(_workOrderFilter.ToLower())).ToObservableCollection();
            }
            else
            {
                _filteredUnassignedWorkOrderList = _unassignedWorkOrders;
            }

            // "D7" keeps due dates from today's midnight through midnight seven days ahead, both
            // inclusive. For example, if today is the 10th, due dates from the 10th 00:00 to the
            // 17th 00:00 are kept. A due value of the 17th at 14:00 falls outside.
            if (SelectedFilter.StrValue == "D7")
                _filteredUnassignedWorkOrderList = _filteredUnassignedWorkOrderList.Where(i => (string.IsNullOrEmpty(i.wom_d_date_due) ? (DateTime?)null : Convert.ToDateTime(i.wom_d_date_due)) >= DateTime.Now.Date && (string.IsNullOrEmpty(i.wom_d_date_due) ? (DateTime?)null : Convert.ToDateTime(i.wom_d_date_due)) <= DateTime.Now.AddDays(7).Date).ToObservableCollection();
            else if (SelectedFilter.StrValue == "PD")
                _filteredUnassignedWorkOrderList = _filteredUnassignedWorkOrderList.Where(i => (string.IsNullOrEmpty(i.wom_d_date_due) ? (DateTime?)null : Convert.ToDateTime(i.wom_d_date_due)) < DateTime.Now.Date).ToObservableCollection();
            else if (SelectedFilter.StrValue == "IP")
                _filteredUnassignedWorkOrderList = _filteredUnassignedWorkOrderList.Where(i => i.wom_c_wo_status == "In Progress").ToObservableCollection();
            else if (SelectedFilter.StrValue == "TW")
            {
                DateTime today = DateTime.Today;
                // Only the due value's date part is compared with today, so any time on today's
                // date matches.
                _filteredUnassignedWorkOrderList = _filteredUnassignedWorkOrderList.Where(i => (string.IsNullOrEmpty(i.wom_d_date_due) ? (DateTime?)null : Convert.ToDateTime(i.wom_d_date_due).Date) == today).ToObservableCollection();
            }
            else if (SelectedFilter.StrValue != "A")
                _filteredUnassignedWorkOrderList = _filteredUnassignedWorkOrderList.Where(i => i.wom_c_work_type == SelectedFilter.StrValue).ToObservableCollection();


            // The lists are replaced rather than changed in place, so the bound views learn of the
            // new contents only through these notifications.
            RaisePropertyChanged(() => FilteredUnassignedWorkOrders);
            RaisePropertyChanged(() => ResultsVisible);
            RaisePropertyChanged(() => NoResultsVisible);
        }

        private SelectableOption _selectedFilter;
        /// <summary>
        /// Setting this only notifies. It does not refilter, so code that changes the filter should
        /// go through FilterList.
        /// </summary>
        public SelectableOption SelectedFilter
        {
            get { return _selectedFilter; }
            set { Set(ref _selectedFilter, value); }
        }

        private List<SelectableOption> _workOrderFilterOptions;
        public List<SelectableOption> WorkOrderFilterOptions
        {
            get
            {
                // Built once, on the first read. Until then SelectedFilter stays null.
                if (_workOrderFilterOptions == null)
                {
                    _workOrderFilterOptions = new List<SelectableOption>();

                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterAll, GuidValue = new Guid(), IntValue = 0, StrValue = "A" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterToday, GuidValue = new Guid(), IntValue = 0, StrValue = "TW" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterInProgress, GuidValue = new Guid(), IntValue = 0, StrValue = "IP" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterNext7Days, GuidValue = new Guid(), IntValue = 0, StrValue = "D7" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterPastDue, GuidValue = new Guid(), IntValue = 0, StrValue = "PD" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterPM, GuidValue = new Guid(), IntValue = 0, StrValue = "PM" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterRS, GuidValue = new Guid(), IntValue = 0, StrValue = "RS" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterRU, GuidValue = new Guid(), IntValue = 0, StrValue = "RU" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterSI, GuidValue = new Guid(), IntValue = 0, StrValue = "SI" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterWU, GuidValue = new Guid(), IntValue = 0, StrValue = "WU" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterWI, GuidValue = new Guid(), IntValue = 0, StrValue = "WI" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderFilterWR, GuidValue = new Guid(), IntValue = 0, StrValue = "WR" });

                    // Reading the options has the side effect of selecting the "A" option, which
                    // makes the first filtered view show every order.
                    SelectedFilter = _workOrderFilterOptions.Where(opt => opt.StrValue == "A").FirstOrDefault();
                }

                return _workOrderFilterOptions;
            }
            set
            {
                _workOrderFilterOptions = value;
            }
        }

        private void FilterList(SelectableOption option)
        {
            SelectedFilter = option;
            FilterWorkList();
        }

        private void SearchWorkOrderDescriptions(string filterText)
        {
            _workOrderFilter = filterText;
            FilterWorkList();
        }

        private void ShowWorkOrder(WorkOrderMaster workOrderMaster)
        {
            // Navigates to the detail view model and passes the selected order as the navigation
            // parameter.
            ShowViewModel<UnassignedWorkOrderDetailViewModel, WorkOrderMaster>(workOrderMaster);
        }
        public ObservableCollection<WorkOrderMaster> UnassignedWorkOrders
        {
            get
            {
                return _unassignedWorkOrders;
            }
        }

        public ObservableCollection<WorkOrderMaster> FilteredUnassignedWorkOrders
        {
            get
            {
                return _filteredUnassignedWorkOrderList;
            }
        }

        public IMvxCommand WorkOrderSelectedCommand
        {
            get
            {
                // A new command object is returned on every read.
                return new MvxCommand<WorkOrderMaster>(wos => { ShowWorkOrder(wos); });
            }
        }

        public MvxCommand<SelectableOption> FilterSelected
        {
            get
            {
                // Routes a picked option through FilterList, which stores the option and then
                // refilters.
                return new MvxCommand<SelectableOption>(opt => { FilterList(opt); });
            }
        }
        #endregion
        bool _searchResultsInitialized;
        public string SiteId
        {
            get { return AppCtx.SiteId; } 
        }

        /// <summary>
        /// Gets a value indicating if results should be displayed in the results panel.
        /// </summary>
        public Boolean ResultsVisible
        {
            get
            {
                return _filteredUnassignedWorkOrderList != null && _filteredUnassignedWorkOrderList.Count > 0;
            }
        }




        /// <summary>
        /// Always the opposite of ResultsVisible. It is true when the list is null, which is the
        /// case before the first load finishes.
        /// </summary>
        public bool NoResultsVisible
        {
            get
            {
                return _filteredUnassignedWorkOrderList == null || _filteredUnassignedWorkOrderList.Count == 0;
            }
        }

        /// <summary>
        /// Replaces both lists with the fresh fetch. The filtered list is set to the whole result
        /// even if a search or option was active before. The busy cursor stays up from before the
        /// fetch until after all notifications have been raised.
        /// </summary>
        private async Task LoadUnassignedWorkOrders()
        {
            Popups.ShowBusyCursor("Loading Unassigned Work...");

            // The fetch is keyed by AppCtx.sim_u_row_id.
            _unassignedWorkOrders = await ZenleLin.Core.Services.WorkOrder.GetUnassignedWorkOrders(AppCtx.sim_u_row_id);
            _filteredUnassignedWorkOrderList = _unassignedWorkOrders;
            RaisePropertyChanged(() => UnassignedWorkOrders);
            RaisePropertyChanged(() => NoResultsVisible);
            RaisePropertyChanged(() => ResultsVisible);

            RaisePropertyChanged(() => FilteredUnassignedWorkOrders);

            _searchResultsInitialized = true;
            Popups.HideBusyCursor();
        }

        protected override bool CanNavigate()
        {
            // Navigation away from this screen is always allowed.
            return true;
        }

        /// <summary>
        /// Returns a new list on each call, holding three localized labels in a fixed order: high,
        /// normal, then life safety.
        /// </summary>
        public List<string> GetWorkOrderPriorities()
        {
            List<string> priorities = new List<string>();

            priorities.Add(EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderPriorityHigh);
            priorities.Add(EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderPriorityNormal);
            priorities.Add(EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderPriorityLifeSafety);

            return priorities;
        }


    }
}
