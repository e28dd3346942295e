/*
 * Loads work orders for a list screen using a filter kept in device storage under
 * "WORK_ORDER_FILTER", groups them into sections by creation date, and shows how many filters are
 * active on the filter button. Control runs from DidAppear or Refresh into RefreshList, which
 * either calls MakeDataGroup with server results or MakeEmptyDataGroup to show a single message
 * row, then Redraw. SelectFilters and WorkOrderSelected save a copy of the stored filter in
 * _filter before navigating away. On return, CompareFilters checks that copy against storage to
 * decide whether to reload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Utils;

using ZenleLin.Models.Work;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Resources;
using ZenleLin.Core.AppServices;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class ServerWorkListViewModel : MaintenanceViewModel
    {
        #region Member variables
        private readonly IMvxCommand _searchNowCommand;
        private readonly IMvxCommand _selectFiltersCommand;
        private readonly IMvxCommand _workOrderSelectedCommand;
        private bool _messageVisible;
        private string _searchText;
        private bool _performRefresh;
        private string _message = LanguageResources.CommonPleaseWait;
        /// <summary>
        /// Copy of the stored filter taken before leaving the screen or during the last load.
        /// CompareFilters compares storage against it.
        /// </summary>
        private WorkOrderFilter _filter;
        private ObservableCollection<WorkOrderMaster> _workOrderList;
        private string _filterButtonText;
        private Color _filterButtonTextColor;        
        /// <summary>
        /// Sections bound to the list through WorkOrderList. Both MakeDataGroup and
        /// MakeEmptyDataGroup replace it with a new list rather than clearing it.
        /// </summary>
        private List<SegmentedList<WorkOrderMaster>> _segmentedFilteredWorkOrderList =
            new List<SegmentedList<WorkOrderMaster>>();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ServerWorkListViewModel()
        {           
            _searchNowCommand = new MvxCommand(() => SearchNow());
            _selectFiltersCommand = new MvxCommand(() => SelectFilters());
            // The selected item is passed as the command parameter and forwarded to the summary
            // screen.
            _workOrderSelectedCommand = new MvxCommand<WorkOrderMaster>(wom => WorkOrderSelected(wom));
        }

        /// <summary>
        /// The search text is captured by SearchBarTextChanged, and the reload reads it only when
        /// the device is online.
        /// </summary>
        public void SearchNow()
        {
            Refresh();
        }
        public async void SelectFilters()
        {            
            _filter = await ZenleLin.Core.DeviceServices.Services.Storage.DeserializeAsync<WorkOrderFilter>("WORK_ORDER_FILTER");
            ShowViewModel<WorkListFilterViewModel>();
        }

        public async override void DidAppear()
        {
            base.DidAppear();
            // The list reloads only when CompareFilters returns false. That happens when no copy
            // or no stored filter exists, when the stored filter has refreshList set, or when any
            // compared field differs.
            var filterChanged = await CompareFilters();
            if (!filterChanged)
            {
                await RefreshList();
                Redraw();
            }
        }

        public async override Task Refresh()
        {
            await RefreshList();
            Redraw();
        }

        private async Task<bool> CompareFilters()
        {
            var filter = await ZenleLin.Core.DeviceServices.Services.Storage.DeserializeAsync<WorkOrderFilter>("WORK_ORDER_FILTER");
            if (_filter == null || filter == null)
                return false;
            if (filter.refreshList == true)
                return false;

            // Only these five fields are compared. A change in SearchText, paging or Mode alone
            // returns true, which skips the reload.
            if (filter.Status == _filter.Status &&
                filter.DueDate == _filter.DueDate &&
                filter.WorkType == _filter.WorkType &&
                filter.Priority == _filter.Priority &&
                filter.MyRequests == _filter.MyRequests)
                return true;
            return false;
        }

        public async Task RefreshList()
        {
            RaisePropertyChanged(() => MessageVisible);           
            var filter = await ZenleLin.Core.DeviceServices.Services.Storage.DeserializeAsync<WorkOrderFilter>("WORK_ORDER_FILTER");
            
            // Counts non-default filters for the button label. WorkType is not counted. For
            // example, Priority "High", Status "All", DueDate "All" and MyRequests true give 2,
            // which shows as "Filters (2)".
            int filterCount = 0;

            if (filter != null)
            {
                filterCount += filter.Priority == "All" ? 0 : 1;
                filterCount += filter.Status == "All" ? 0 : 1;
                filterCount += filter.DueDate == "All" ? 0 : 1;
                filterCount += filter.MyRequests ? 1 : 0;
            }
            else
            {
                // With no stored filter, a default is created and saved. Its Status is "Open"
                // rather than "All", so it counts as one active filter and the label reads "Filter
                // (1)".
                filter = new WorkOrderFilter
                {
                    Mode = ZenleLin.Core.AppServices.Services.AppInfo.GetAppKey(),
                    MyRequests = false,
                    PageNumber = 0,
                    PageSize = 50,
                    Priority = "All",
                    Status = "Open",
                    DueDate = "All",
                    WorkType = "WR",
                    sim_u_row_id = AppCtx.sim_u_row_id,
                    SearchText = String.Empty
                };
                filterCount++;
                await ZenleLin.Core.DeviceServices.Services.Storage.SerializeAsync("WORK_ORDER_FILTER", filter);
            }
            _filter = filter;

            FilterButtonText = string.Format("{0} ({1})", filterCount==1 ? "Filter" : "Filters", filterCount);
            // Red when any filter is active, otherwise black.
            FilterButtonTextColor = filterCount > 0
                ? Color.ColorFromARGB(255, 200, 000, 000)
                : Color.ColorFromARGB(255, 0, 0, 0);

            // The property setters raise no change notification, so these properties are raised
            // here by hand.
            RaisePropertyChanged(() => FilterButtonText);
            RaisePropertyChanged(() => FilterButtonTextColor);

            if (ZenleLin.Core.DeviceServices.Services.Networking.IsConnected)
            {
                // The current user id and search text are written into the filter before the
                // request. This happens after the filter was saved, so they are not persisted by
                // this method.
                filter.sim_u_row_id = AppCtx.sim_u_row_id;
                filter.SearchText = _searchText;
                var ok = await PerformNetworkOperation(async () =>
                {
                    _workOrderList = await ZenleLin.Core.Services.WorkOrder.GetWorkOrders(filter);
                });
                // A false result from PerformNetworkOperation shows the "no results" message. A
                // null list from a successful call shows the server error instead.
                if (ok)
                {
                    if (_workOrderList == null)
                    {
                        MakeEmptyDataGroup(LanguageResources.ErrorContactingServer);
                    }
                    else if (_workOrderList.Count == 0)
                    {
                        MakeEmptyDataGroup(LanguageResources.WarningNoResults);
                    }
                    else
                    {
                        MakeDataGroup(_workOrderList);
                    }
                }
                else
                {
                    MakeEmptyDataGroup(LanguageResources.WarningNoResults);
                }                
            }
            else
            {
                // When offline, existing sections stay on screen. The error row replaces them only
                // if nothing was ever loaded, or if the list holds just the single placeholder
                // made by MakeEmptyDataGroup.
                if (_workOrderList == null || (_workOrderList.Count == 1 && _workOrderList[0].EmptyResult))
                {
                    MakeEmptyDataGroup(LanguageResources.ErrorContactingServer);
                }
            }
            RaiseAllPropertiesChanged();
            Redraw();
        }

        public void MakeDataGroup(ObservableCollection<WorkOrderMaster> workOrderList)
        {
            // Builds one section per distinct ToDate value of the items in _workOrderList, with
            // the newest date first. A null date is captioned with DateTime.MinValue.
            _segmentedFilteredWorkOrderList = new List<SegmentedList<WorkOrderMaster>>();
            var uniqueDateList =
                from wom in _workOrderList
                    select wom.wom_d_create_date.ToDate();
             
            var filteredUniqueDateList =
                from wom in uniqueDateList.Distinct()
                orderby wom
                select wom;
            foreach (var uniqueDate in filteredUniqueDateList.OrderByDescending(date => date))
            {
                // Items in a section are ordered by work order number. The descending sort below
                // uses the same date key for every item in the section, and LINQ ordering is
                // stable, so that number order is kept.
                var unclosedWorkOrderList =
                    from wom in _workOrderList
                    where wom.wom_d_create_date.ToDate() == uniqueDate
                    orderby wom.wom_i_workordernum
                    select wom;
                var unclosedWorkOrders = unclosedWorkOrderList.ToList();
                var segmentedList = new SegmentedList<WorkOrderMaster>
                {
                    Caption = String.Format("{0}: {1:d}", LanguageResources.WorkOrderCreated,
                        uniqueDate == null ? DateTime.MinValue.ToString("d") : uniqueDate.Value.ToString("d")),
                    CaptionRight = string.Format("({0})", unclosedWorkOrders.Count)
                };
                var orderedUnclosedWorkOrders =
                    from wom in unclosedWorkOrders
                    orderby wom.wom_d_create_date.ToDate() descending
                    select wom;
                foreach (var wom in orderedUnclosedWorkOrders)
                {
                    segmentedList.Items.Add(wom);
                }
                _segmentedFilteredWorkOrderList.Add(segmentedList);
            }
            Redraw();

        }

        public void MakeEmptyDataGroup(string message)
        {
            // Resets both the sections and _workOrderList to one placeholder item flagged
            // EmptyResult, which carries the message as its description. RefreshList uses that
            // flag to recognise the placeholder while offline.
            _segmentedFilteredWorkOrderList = new List<SegmentedList<WorkOrderMaster>>();
            _workOrderList = new ObservableCollection<WorkOrderMaster>();
            var segment = new SegmentedList<WorkOrderMaster>
            {
                Caption = string.Format("{0:d}", DateTime.Now),
                CaptionRight = string.Empty
            };
            segment.Items.Add(new WorkOrderMaster { wom_c_description = message,
                wom_d_create_date = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"),
                EmptyResult = true });
            _workOrderList.Add(new WorkOrderMaster
            {
                wom_c_description = message,
                wom_d_create_date = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"),
                EmptyResult = true
            });
            _segmentedFilteredWorkOrderList.Add(segment);
        }

        public async void WorkOrderSelected(WorkOrderMaster wom)
        {
            // Saves the current stored filter so that DidAppear can tell on return whether it
            // changed.
            _filter = await ZenleLin.Core.DeviceServices.Services.Storage.DeserializeAsync<WorkOrderFilter>("WORK_ORDER_FILTER");
            ShowViewModel<WorkOrderSummaryViewModel, WorkOrderMaster>(wom);
        }

        protected override bool CanNavigate()
        {
            return true;           
        }

        public override void SearchBarTextChanged(string searchText)
        {
            // Only stores the text. No search runs until SearchNow or another refresh.
            _searchText = searchText;
        }

        #region Properties       
        public string FilterButtonText
        {
            get { return _filterButtonText; }
            set { _filterButtonText = value; }
        }

        public Color FilterButtonTextColor
        {
            get { return _filterButtonTextColor; }
            set { _filterButtonTextColor = value; }
        }
        public bool MessageVisible
        {
            get { return _messageVisible; }
        }
        public string Message
        {
            get { return _message; }
        }
        /// <summary>
        /// Exposes the date sections rather than the raw work order collection.
        /// </summary>
        public List<SegmentedList<WorkOrderMaster>> WorkOrderList
        {
            get { return _segmentedFilteredWorkOrderList; }
        }
        public IMvxCommand WorkOrderSelectedComamnd
        {
            get { return _workOrderSelectedCommand; }
        }
        public IMvxCommand SearchNowCommand
        {
            get { return _searchNowCommand; }
        }
        public IMvxCommand SelectFiltersCommand
        {
            get { return _selectFiltersCommand; }
        }        

        #endregion
    }
}
