/*
 * Loads work order summaries from the repository, narrowed by the search-bar text and a chosen
 * filter code, and groups them by due date into captioned segments for a list view.
 * RefreshWorkList is the single load path: appearing, sync completion, a changed search text and
 * the FilterSelected command all call it. It queries with _filterText and SelectedFilter, stores
 * the flat result, has MakeDataGroup rebuild the segments, and then raises change notifications
 * for the segmented list and the two visibility flags. FilterOptions builds its options on first
 * read and selects the "A" option as SelectedFilter.
 */
using System;
using MvvmCross.Core.ViewModels;
using ZenleLin.Models.Work;
using ZenleLin.Models;
using System.Collections.Generic;
using System.Linq;
using ZenleLin.Core.Utils;
using EvteDex.WorkRequest.Resources;
using System.Collections.ObjectModel;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using ZenleLin.Core;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class WorkListViewModel : MaintenanceViewModel
    {
        public WorkListViewModel() : base()
        {

        }

        /// <summary>
        /// Last flat query result, read by ResultsVisible and NoResultsVisible; it stays null until
        /// the first refresh returns, so NoResultsVisible is true before then.
        /// </summary>
        private ObservableCollection<WorkOrderSummary> _filteredWorkOrderList;
        /// <summary>
        /// MakeDataGroup replaces the backing list with a new instance instead of clearing it, so a
        /// bound view only sees new segments after RefreshWorkList raises the change notification.
        /// </summary>
        public List<SegmentedList<WorkOrderSummary>> SegmentedFilteredWorkOrderList
        {
            get
            {
                return _segmentedFilteredWorkOrderList;
            }
        }

        public class SegmentWorkOrderSummary : QuaralinModelBase
        {
            public string Location { get; set; }
            public string WorkOrderDescription { get; set; }
        }

        public static Queue<Action<WorkOrderSummary>> LocationSelectedAction = new Queue<Action<WorkOrderSummary>>();

        private SelectableOption _selectedFilter;
        public SelectableOption SelectedFilter
        {
            get
            {
                return _selectedFilter;
            }
            set
            {
                Set(ref _selectedFilter, value);
            }
        }

        public string SiteId { get; set; }

        /// <summary>
        /// Starts empty so the first refresh queries with no search text; SearchBarTextChanged
        /// keeps it current.
        /// </summary>
        private string _filterText = string.Empty;

        /// <summary>
        /// Reloads on every appearance, so data changed while the view was hidden shows up.
        /// </summary>
        public override void WillAppear()
        {
            base.WillAppear();
            RefreshWorkList();
        }

        public override void DidDisappear()
        {
            base.DidDisappear();
            HideMenu(false);
        }

        public static string[] WorkOrderTypeCodes = { string.Empty, "IW", "IP", "D7", "PD", "PM", "RS", "RU", "SI", "WU", "WI", "WR" };

        private List<SelectableOption> _workOrderFilterOptions;
        public List<SelectableOption> FilterOptions
        {
            get
            {
                // Set up the filter options
                if (_workOrderFilterOptions == null)
                {
                    // Built only once; assigning FilterOptions later replaces the list without
                    // changing SelectedFilter.
                    _workOrderFilterOptions = new List<SelectableOption>();

                    // Every option has an empty Guid and IntValue 0, so StrValue alone tells them
                    // apart and is the code RefreshWorkList passes to the repository.
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterAll, GuidValue = new Guid(), IntValue = 0, StrValue = "A" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterToday, GuidValue = new Guid(), IntValue = 0, StrValue = "TW" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterInProgress, GuidValue = new Guid(), IntValue = 0, StrValue = "IP" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterNext7Days, GuidValue = new Guid(), IntValue = 0, StrValue = "D7" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterPastDue, GuidValue = new Guid(), IntValue = 0, StrValue = "PD" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterPM, GuidValue = new Guid(), IntValue = 0, StrValue = "PM" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterRS, GuidValue = new Guid(), IntValue = 0, StrValue = "RS" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterRU, GuidValue = new Guid(), IntValue = 0, StrValue = "RU" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterSI, GuidValue = new Guid(), IntValue = 0, StrValue = "SI" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterWU, GuidValue = new Guid(), IntValue = 0, StrValue = "WU" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterWI, GuidValue = new Guid(), IntValue = 0, StrValue = "WI" });
                    _workOrderFilterOptions.Add(new SelectableOption { Display = LanguageResources.WorkOrderFilterWR, GuidValue = new Guid(), IntValue = 0, StrValue = "WR" });

                    // Assigning through the SelectedFilter setter raises a change notification
                    // from inside this getter. Until FilterOptions is first read, SelectedFilter
                    // is null, which RefreshWorkList treats the same as "A".
                    SelectedFilter = _workOrderFilterOptions.Where(opt => opt.StrValue == "A").FirstOrDefault();
                }

                return _workOrderFilterOptions;
            }
            set
            {
                _workOrderFilterOptions = value;
            }
        }

        /// <summary>
        /// Being async void, callers do not wait for it; the list and notifications update only
        /// once the repository query returns.
        /// </summary>
        private async void RefreshWorkList()
        {
            if (SelectedFilter != null)
            {
                // A null or empty code and "A" both mean no type filter and send an empty string;
                // choosing the "PD" option sends "PD".
                if (string.IsNullOrEmpty(SelectedFilter.StrValue) || SelectedFilter.StrValue == "A")
                {
                    _filteredWorkOrderList = (await ZenleLin.Repo.Work.GetWorkOrderSummary(_filterText, string.Empty)).ToObservableCollection();
                }
                else
                {
                    _filteredWorkOrderList = (await ZenleLin.Repo.Work.GetWorkOrderSummary(_filterText, SelectedFilter.StrValue)).ToObservableCollection();
                }
            }
            else
            {
                _filteredWorkOrderList = (await ZenleLin.Repo.Work.GetWorkOrderSummary(_filterText, string.Empty)).ToObservableCollection();
            }

            // Regrouping must come before the notifications so bound views read the new segments
            // rather than the previous ones.
            MakeDataGroup(_filteredWorkOrderList);

            RaisePropertyChanged(() => SegmentedFilteredWorkOrderList);
            RaisePropertyChanged(() => ResultsVisible);
            RaisePropertyChanged(() => NoResultsVisible);
        }

        /// <summary>
        /// Reloads after a sync so the list reflects the synced data.
        /// </summary>
        protected override void SyncCompleted()
        {
            base.SyncCompleted();
            RefreshWorkList();
        }

        private List<SegmentedList<WorkOrderSummary>> _segmentedFilteredWorkOrderList = new List<SegmentedList<WorkOrderSummary>>();
        public void MakeDataGroup(ObservableCollection<WorkOrderSummary> workOrderList)
        {
            ObservableCollection<WorkOrderSummary> allDataList = new ObservableCollection<WorkOrderSummary>();
            _segmentedFilteredWorkOrderList = new List<SegmentedList<WorkOrderSummary>>();
                // GroupBy throws ArgumentNullException if workOrderList is null.
                allDataList = workOrderList;
                // Groups by the raw due-date string, with null and empty merged under a null key,
                // then orders groups by the parsed date; a null DateTime? sorts before any date,
                // so the no-due-date group comes first. Three items, two sharing one due string
                // and one with none, give two segments: the no-due-date one first with "(1)", then
                // the dated one with "(2)". Two different strings for the same day form separate
                // segments.
                var groupDataList = allDataList.GroupBy(item => string.IsNullOrEmpty(item.wom_d_date_due) ? null : item.wom_d_date_due, item => item).OrderBy(newGroup1 => string.IsNullOrEmpty(newGroup1.Key) ? (DateTime?)null : (DateTime?)newGroup1.Key.ToDateTime());
                // Empty keys were already mapped to null, so this filter drops no group; the null
                // group is kept and captioned as having no due date.
                foreach (var oneWeekWO in groupDataList.Where(x => x.Key != string.Empty))
                {
                    int oneGroupCnt = oneWeekWO.Count();
                    var oneGroupItems = new SegmentedList<WorkOrderSummary>()
                    {
                        Caption = string.Format("{0}: {1}", LanguageResources.WorkOrderDueDate, string.IsNullOrEmpty(oneWeekWO.Key) ? LanguageResources.WorkOrderNoDueDate : oneWeekWO.Key.ToDateTime().ToString("d")),
                        CaptionRight = string.Format("({0})", oneGroupCnt),
                    };
                    foreach (var item in oneWeekWO)
                    {
                        oneGroupItems.Items.Add(item);
                    }
                    _segmentedFilteredWorkOrderList.Add(oneGroupItems);
                }
        }

        protected override bool CanNavigate()
        {
            return true;
        }

        public override void SearchBarTextChanged(string searchText)
        {
            base.SearchBarTextChanged(searchText);

            // Refreshes only on a real change, so the same text reported twice does not trigger a
            // second query.
            if (_filterText != searchText)
            {
                _filterText = searchText;
                RefreshWorkList();
            }
        }

        private void FilterList(SelectableOption option)
        {
            SelectedFilter = option;
            RefreshWorkList();
        }

        public MvvmCross.Core.ViewModels.MvxCommand<SelectableOption> FilterSelected
        {
            get
            {
                // A new command instance is created on every read of this property.
                return new MvxCommand<SelectableOption>(opt => FilterList(opt));
            }
        }

        private int _workListIndex = 0;
        public int WorkListIndex
        {
            get { return _workListIndex; }
            set
            {
                Set(ref _workListIndex, value);
            }

        }

        public bool ResultsVisible
        {
            get
            {
                // Always the opposite of NoResultsVisible, so exactly one of the two is true.
                return _filteredWorkOrderList != null && _filteredWorkOrderList.Count > 0;
            }
        }

        public bool NoResultsVisible
        {
            get
            {
                return _filteredWorkOrderList == null || _filteredWorkOrderList.Count == 0;
            }
        }


    }
}
