/*
 * Drives a detail screen for one work order, where the user picks an assignee and a priority and
 * then saves. Start takes the work order from the navigation payload and fills in missing asset,
 * location and work type from the repository. It then loads the site users and raises change
 * notifications so the bindings refresh. The pickers read and write fields on that shared work
 * order object directly, so edits stay in it until DoneCommand sends it to UpdateWorkOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Core.ViewModels;
using ZenleLin.Core.Models;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Services;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Common;
using ZenleLin.Models.Work;

using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class UnassignedWorkOrderDetailViewModel : QuaralinViewModel
    {
        #region Members

        /// <summary>
        /// Set in Start from the payload; until then the selection getters return null and their
        /// setters do nothing.
        /// </summary>
        protected WorkOrderMaster _workOrderMaster;

        /// <summary>
        /// Filled once by GetUsers; while it is null, SelectedAssignToUser returns null.
        /// </summary>
        private List<SelectableOption> _usersForSite;
        private List<SelectableOption> _woPriorities;

        #endregion

        #region Properties

        public List<SelectableOption> UsersForSite 
        {
            get { return _usersForSite; }
            set { Set(ref _usersForSite, value); }
        }

        /// <summary>
        /// Built lazily on first read. Matching against wom_c_priority uses StrValue, so those
        /// strings must equal the stored priority codes, while Display holds only the localized
        /// text.
        /// </summary>
        public List<SelectableOption> WorkOrderPriorities 
        {
            get
            {
                if (_woPriorities == null)
                {
                    _woPriorities = new List<SelectableOption>();
                    _woPriorities.Add(new SelectableOption() 
                        {Display = LanguageResources.WorkOrderPriorityHigh, GuidValue = Guid.Empty, IntValue = 0, StrValue = "High"});
                    _woPriorities.Add(new SelectableOption() 
                        {Display = LanguageResources.WorkOrderPriorityNormal, GuidValue = Guid.Empty, IntValue = 0, StrValue = "Normal"});
                    _woPriorities.Add(new SelectableOption() 
                        {Display = LanguageResources.WorkOrderPriorityLifeSafety, GuidValue = Guid.Empty, IntValue = 0, StrValue = "Life Safety"});
                }
                return _woPriorities;
            }
        }

        public SelectableOption SelectedAssignToUser
        {
            get
            {
                if (_workOrderMaster == null || UsersForSite == null)
                {
                    return null;
                }

                // Matches on GuidValue against the stored assignee id; an assignee who is not in
                // the site list gives a null selection.
                return UsersForSite.Where(wpr => wpr.GuidValue == _workOrderMaster.wom_u_usm_u_row_id).FirstOrDefault();
            }
            set
            {
                if (_workOrderMaster != null)
                {
                    // Precondition: value must be non-null once a work order is loaded. A change
                    // notification is raised only when the id actually changes.
                    if (_workOrderMaster.wom_u_usm_u_row_id != value.GuidValue)
                    {
                        _workOrderMaster.wom_u_usm_u_row_id = value.GuidValue;
                        RaisePropertyChanged(() => SelectedAssignToUser);
                    }
                }
            }
        }

        public WorkOrderMaster WorkOrderMaster
        {
            get { return _workOrderMaster; }
        }

        public SelectableOption SelectedPriority
        {
            get
            {
                if (WorkOrderMaster != null)
                {
                    // A stored priority other than the three codes yields null, leaving the picker
                    // empty.
                    return WorkOrderPriorities.Where(wpr => wpr.StrValue == WorkOrderMaster.wom_c_priority).FirstOrDefault();
                }

                return null;
            }

            set
            {
                // As with the assignee, value must be non-null whenever a work order is loaded.
                if (WorkOrderMaster != null && WorkOrderMaster.wom_c_priority != value.StrValue)
                {
                    WorkOrderMaster.wom_c_priority = value.StrValue;
                    RaisePropertyChanged(() => SelectedPriority);
                }
            }
        }

        #endregion

        #region Constructor

        public UnassignedWorkOrderDetailViewModel()
        {
        }

        #endregion

        #region QuaralinViewModel overrides

        /// <summary>
        /// async void, so callers cannot await it; the UI learns of the loaded data only through
        /// the notifications raised at the end.
        /// </summary>
        public override async void Start()
        {
            base.Start();

            _workOrderMaster = GetPayload<WorkOrderMaster>();


            // The casts to Guid below require the id to be non-null whenever the matching Has flag
            // is true; lookups are skipped when the object is already attached.
            if (_workOrderMaster.HasAsset && _workOrderMaster.ASM == null)
            {
                _workOrderMaster.SetAssetMaster(await ZenleLin.Repo.Asset.GetAssetAsync((Guid)_workOrderMaster.wom_u_asm_u_row_id));
            }

            if (_workOrderMaster.HasLocation && _workOrderMaster.LOM == null)
            {
                _workOrderMaster.SetLocationMaster(await ZenleLin.Repo.Location.GetLocationAsync((Guid)_workOrderMaster.wom_u_lom_u_row_id));
            }

            if (!string.IsNullOrEmpty(_workOrderMaster.wom_c_work_type))
            {
                _workOrderMaster.cWorkOrderType = await ZenleLin.Repo.Work.ResolveWorkType(_workOrderMaster.wom_c_work_type);
            }

            await GetUsers();
	        
            // Raised after loading so bindings read the filled-in object; SelectedPriority is
            // raised too because its getter depends on WorkOrderMaster.
            RaisePropertyChanged(() => WorkOrderMaster);
            RaisePropertyChanged(() => SelectedPriority);
        }

        #endregion

        public async Task GetUsers()
        {
            // The guard loads users once per view model; later calls only re-raise the
            // notification.
            if (_usersForSite == null)
            {
                _usersForSite = new List<SelectableOption>();
                
                List<UserMaster> userList = await ZenleLin.Repo.User.GetCurrentSiteUsersAsync();

                foreach (UserMaster usr in userList)
                {
                    // Display and StrValue are both "first last", e.g. first name A and last name
                    // B gives "A B"; selection matching uses only GuidValue.
                    _usersForSite.Add(new SelectableOption() 
                    {
                        Display = string.Format("{0} {1}", usr.usm_c_first_name, usr.usm_c_last_name),
                        GuidValue = usr.usm_u_row_id,
                        IntValue = 0,
                        StrValue = string.Format("{0} {1}", usr.usm_c_first_name, usr.usm_c_last_name),
                    });
                }
            }

            RaisePropertyChanged(() => UsersForSite);
        }

        public async void AssignToMe()
        {
            // The assignee changes only after confirmation; the notification moves the picker to
            // the current user's entry if that user is in UsersForSite.
            if (await Popups.Confirm(LanguageResources.CommonAreYouSure))
            {
                _workOrderMaster.wom_u_usm_u_row_id = AppContext.Current.User.usm_u_row_id;
                RaisePropertyChanged(() => SelectedAssignToUser);
            }
        }

        protected bool Validate()
        {
            return true;
        }

        #region Commands

        public IMvxCommand AssignToMeCommand
        {
            // Each read of these command properties creates a new command instance.
            get { return new MvxCommand(() => {AssignToMe();});}
        }

        public IMvxCommand DoneCommand
        {
            get { return new MvxCommand(() => SaveWorkOrder()); }
        }

        public IMvxCommand CancelCommand
        {
            get { return new MvxCommand(() => Cancel()); }
        }

        public void Cancel()
        {
            Close(this);
        }

        protected async void SaveWorkOrder()
        {
            // An assignee is required; the object is sent with whatever priority and assignee the
            // pickers wrote into it.
            if (_workOrderMaster.wom_u_usm_u_row_id.HasValue)
            {
                await PerformNetworkOperation(async () =>
                {
                    await WorkOrder.UpdateWorkOrder(AppCtx.User, _workOrderMaster);
                    // Reached only after UpdateWorkOrder completes without throwing, so the screen
                    // stays open if the update fails.
                    Close(this);
                });
            }
            else
            {
                Popups.ShowPopup(LanguageResources.MessageAssignedUserRequired);
            }
        }
        #endregion

    }
}
