/*
 * Backs a work-order filter screen by holding one WorkOrderFilter and exposing its fields as
 * bindable properties and option lists. The constructor builds the commands, a placeholder filter
 * and fixed option lists. Start then loads the saved filter from storage, or builds defaults if
 * none is saved, and refreshes every binding. The Selected* properties map between option objects
 * and the string codes stored on the filter. Searching saves the filter under a fixed key and
 * closes the screen; clearing resets to defaults without saving.
 */
using static ZenleLin.Core.AppServices.Services;
using EvteDex.WorkRequest.Resources;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Models;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Work;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class WorkListFilterViewModel : QuaralinViewModel{
        //fields
        private List<SelectableOption> _statusOptions;
        private List<SelectableOption> _dueDateOptions;
        private List<SelectableOption> _priorityOptions;
        private List<SelectableOption> _workTypeOptions;
        /// <summary>
        /// The single filter that every property reads and writes. Start and ClearFilter replace it
        /// outright rather than editing it, so each replacement is followed by
        /// RaiseAllPropertiesChanged.
        /// </summary>
        private WorkOrderFilter _filter;
        public const string PRIORITY_ALL = "All";
        public const string PRIORITY_HIGH = "High";
        public const string PRIORITY_NORMAL = "Normal";
        public const string PRIORITY_LIFE_SAFETY = "Life Safety";
        public const string PRIORITY_HEALTH_INSPECTOR = "Health Inspector";
        public const string WORK_TYPE_ALL = "All";
        public const string DUE_DATE_ALL = "All";
        public const string WORK_TYPE_WORK_REQEST = "WR";
        public const string STATUS_ALL = "All";
        public const string STATUS_OPEN = "Open";
        public const string STATUS_CLOSED = "Closed";
        /// <summary>
        /// Storage key that Start reads from and SearchNow writes to, so a saved filter is restored
        /// the next time the screen starts.
        /// </summary>
        public const string WORK_ORDER_FILTER = "WORK_ORDER_FILTER";
        //commands
        private IMvxCommand _searchNowCommand, _clearFilterCommand, _closeCommand;
        //ctor
        public WorkListFilterViewModel() {
            _searchNowCommand = new MvxCommand(() => {
                SearchNow();
            });

            _clearFilterCommand = new MvxCommand(() => {
                ClearFilter();
            });

            _closeCommand = new MvxCommand(() => {
                Close(this);
            });

            // Placeholder so property getters have an object to read while Start's asynchronous
            // load is still pending.
            _filter = new WorkOrderFilter();

            _statusOptions = new List<SelectableOption>() {
                { new SelectableOption(){ StrValue = STATUS_ALL, Display = LanguageResources.CommonAll } },
                { new SelectableOption(){StrValue = STATUS_OPEN, Display = LanguageResources.WorkOrderStatusOpen } },
                { new SelectableOption(){StrValue = STATUS_CLOSED, Display = LanguageResources.WorkOrderStatusClosed } },
            };

            // The All entry uses STATUS_ALL, whose value "All" equals PRIORITY_ALL, so the default
            // Priority of PRIORITY_ALL still matches this entry in SelectedPriorty.
            _priorityOptions = new List<SelectableOption>() {
                new SelectableOption(){StrValue = STATUS_ALL, Display = LanguageResources.CommonAll},
                { new SelectableOption(){ StrValue = PRIORITY_LIFE_SAFETY, Display = LanguageResources.WorkOrderPriorityLifeSafety } },
                { new SelectableOption(){ StrValue = PRIORITY_HIGH, Display = LanguageResources.WorkOrderPriorityHigh } },
                { new SelectableOption(){ StrValue = PRIORITY_NORMAL, Display = LanguageResources.WorkOrderPriorityNormal } },
                { new SelectableOption(){ StrValue = PRIORITY_HEALTH_INSPECTOR, Display = LanguageResources.WorkOrderPriorityHealthInspector } },
            };

            // These codes are stored verbatim in the filter's DueDate, and SelectedDueDate matches
            // them exactly. The default DueDate of "All" therefore selects the first entry,
            // DUE_DATE_ALL.
            _dueDateOptions = new List<SelectableOption>() {
                { new SelectableOption(){ StrValue = DUE_DATE_ALL, Display = LanguageResources.WorkOrderFilterAll } },
                { new SelectableOption(){ StrValue = "NONE", Display = LanguageResources.WorkOrderFilterNone} },
                { new SelectableOption(){ StrValue = "TODAY", Display = LanguageResources.WorkOrderFilterToday} },
                { new SelectableOption(){ StrValue = "TOMOR", Display = LanguageResources.WorkOrderFilterTomorrow} },
                { new SelectableOption(){ StrValue = "LATE", Display = LanguageResources.WorkOrderFilterPastDue} },
                { new SelectableOption(){ StrValue = "NEXT7D", Display = LanguageResources.WorkOrderFilterNext7Days} },
                { new SelectableOption(){ StrValue = "NEXT14D", Display = LanguageResources.WorkOrderFilterNext14Days} },
                { new SelectableOption(){ StrValue = "NEXT30D", Display = LanguageResources.WorkOrderFilterNext30Days} },
                { new SelectableOption(){ StrValue = "NEXT90D", Display = LanguageResources.WorkOrderFilterNext90Days} }
            };

            _workTypeOptions = new List<SelectableOption>() {
                { new SelectableOption(){ StrValue = WORK_TYPE_ALL, Display = LanguageResources.CommonAll} },
                { new SelectableOption(){ StrValue="PM", Display = LanguageResources.WorkOrderFilterPM} },
                { new SelectableOption(){ StrValue="RS", Display = LanguageResources.WorkOrderFilterRS} },
                { new SelectableOption(){ StrValue="RU", Display = LanguageResources.WorkOrderFilterRU} },
                { new SelectableOption(){ StrValue="SI", Display = LanguageResources.WorkOrderFilterSI} },
                { new SelectableOption(){ StrValue="WU", Display = LanguageResources.WorkOrderFilterWU} },
                { new SelectableOption(){ StrValue="WI", Display = LanguageResources.WorkOrderFilterWI} },
                { new SelectableOption(){ StrValue=WORK_TYPE_WORK_REQEST, Display = LanguageResources.WorkOrderFilterWR} }
            };
        }

        /// <summary>
        /// Being async void, Start returns before the load finishes; until then, bindings show the
        /// constructor's placeholder filter.
        /// </summary>
        public async override void Start() {
            base.Start();
            this._filter = await Storage.DeserializeAsync<WorkOrderFilter>(WORK_ORDER_FILTER);
            // A null result means nothing has been saved under the key yet. The defaults are open
            // status, all priorities and due dates, work type WR, page 0 of size 50, and the
            // current user's sim_u_row_id.
            if (this._filter == null) {
                this._filter = new WorkOrderFilter() { Mode = AppInfo.GetAppKey(), MyRequests = false, PageNumber = 0, PageSize = 50, Priority = WorkListFilterViewModel.PRIORITY_ALL, Status = STATUS_OPEN, DueDate = "All", WorkType = WorkListFilterViewModel.WORK_TYPE_WORK_REQEST, sim_u_row_id = base.AppCtx.sim_u_row_id, SearchText = string.Empty };
            }

            // One notification for all properties, because the whole filter object was swapped and
            // every bound value may have changed.
            RaiseAllPropertiesChanged();
        }

        public List<SelectableOption> StatusList {
            get { return this._statusOptions; }
        }

        public List<SelectableOption> PriorityOptions {
            get { return this._priorityOptions; }
        }

        public List<SelectableOption> WorkTypeOptions {
            get { return this._workTypeOptions; }
        }

        public List<SelectableOption> DueDateOptions {
            get { return this._dueDateOptions; }
        }

        /// <summary>
        /// Close runs only after the save completes, so the filter is already stored when the
        /// screen closes.
        /// </summary>
        public async void SearchNow() {
            await Storage.SerializeAsync(WORK_ORDER_FILTER, this._filter);
            Close(this);
        }

        public void ClearFilter() {
            // The same defaults as Start's fallback. They stay in memory only; if the screen
            // closes through CloseCommand rather than SearchNow, the stored filter keeps its
            // previous values.
            this._filter = new WorkOrderFilter() { Mode = AppInfo.GetAppKey(), MyRequests = false, PageNumber = 0, PageSize = 50, Priority = WorkListFilterViewModel.PRIORITY_ALL, Status = STATUS_OPEN, DueDate = "All", WorkType = WorkListFilterViewModel.WORK_TYPE_WORK_REQEST, sim_u_row_id = base.AppCtx.sim_u_row_id, SearchText = string.Empty };
            RaiseAllPropertiesChanged();
        }

        //properties
        public string SearchText {
            get { return this._filter.SearchText; }
            // The getter and setter go straight through to the filter, so the text survives a save
            // and reload with no separate field.
            set { this._filter.SearchText = value; RaisePropertyChanged(() => SearchText); }
        }

        public bool MyRequestsOnly {
            get { return this._filter.MyRequests; }
            set { this._filter.MyRequests = value; RaisePropertyChanged(() => MyRequestsOnly); }
        }

        public SelectableOption SelectedWorkType {
            // Finds the option whose code equals the filter's WorkType and returns null if none
            // matches. For example, WorkType "WR" yields the entry built from
            // WORK_TYPE_WORK_REQEST. The setter stores only the option's code and raises no change
            // notification.
            get { return this._workTypeOptions.Where(opt => opt.StrValue == this._filter.WorkType).FirstOrDefault(); }
            set { this._filter.WorkType = value.StrValue; }
        }

        public SelectableOption SelectedStatus {
            // Same lookup as SelectedWorkType, against the status list and the filter's Status
            // code.
            get { return this._statusOptions.Where(opt => opt.StrValue == this._filter.Status).FirstOrDefault(); }
            set { this._filter.Status = value.StrValue; }
        }

        public SelectableOption SelectedPriorty {
            // Same lookup against the priority list; the property name is spelled SelectedPriorty,
            // so any binding must use that spelling.
            get { return this._priorityOptions.Where(opt => opt.StrValue == this._filter.Priority).FirstOrDefault(); }
            set { this._filter.Priority = value.StrValue; }
        }

        public SelectableOption SelectedDueDate {
            // Same lookup against the due-date codes built in the constructor.
            get { return this._dueDateOptions.Where(opt => opt.StrValue == this._filter.DueDate).FirstOrDefault(); }
            set { this._filter.DueDate = value.StrValue; }
        }

        /// <summary>
        /// Runs SearchNow, which saves the current filter and then closes the screen.
        /// </summary>
        public IMvxCommand SearchNowCommand {
            get { return this._searchNowCommand; }
        }

        /// <summary>
        /// Closes without saving, so any edits made since Start are discarded.
        /// </summary>
        public IMvxCommand CloseCommand {
            get { return this._closeCommand; }
        }

        /// <summary>
        /// Resets the filter to the defaults in memory and refreshes all bindings.
        /// </summary>
        public IMvxCommand ClearFilterCommand {
            get { return this._clearFilterCommand; }
        }
    }
}
