/*
 * Lists the local audit trail and opens one entry's detail. Start loads the whole trail once from
 * the system repository and notifies the binding. ShowAuditTrailDetailCommand navigates to
 * AuditTrailDetailViewModel and passes the entry's aud_i_row_id as the int launch argument, which
 * that view model reads when it appears.
 */
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Common;

namespace ZenleLin.Sync.ViewModels
{
    /// <summary>
    /// The local audit trail: work, round and inspection sessions, newest first.
    /// </summary>
    public class AuditTrailViewModel : QuaralinViewModel
    {
        private ObservableCollection<AuditTrail> _auditTrailList;

        public AuditTrailViewModel()
        { }

        public ObservableCollection<AuditTrail> AuditTrailList
        {
            get
            {
                return _auditTrailList;
            }
        }

        /// <summary>
        /// async void: Start may return before the load completes, and AuditTrailList stays null
        /// until it does.
        /// </summary>
        public async override void Start()
        {
            base.Start();

            _auditTrailList = await Repo.System.GetAuditTrailAsync();
            RaisePropertyChanged(() => AuditTrailList);
        }

        public void ShowAuditTrailDetail(AuditTrail auditTrail)
        {
            ShowViewModel<AuditTrailDetailViewModel>(new QuaralinViewModel.ILaunchArg[] { QuaralinViewModel.IntLaunchArg.Create("aud_i_row_id", auditTrail.aud_i_row_id) });
        }

        public IMvxCommand ShowAuditTrailDetailCommand
        {
            get
            {
                // A new command is built on every read of this property.
                return new MvxCommand<AuditTrail>((auditTrail) => ShowAuditTrailDetail(auditTrail));
            }
        }
    }
}
