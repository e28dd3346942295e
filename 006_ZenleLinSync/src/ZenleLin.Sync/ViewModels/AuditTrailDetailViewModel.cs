/*
 * Shows the notes of one audit trail entry. Each time the view appears, it reads the int
 * navigation parameter aud_i_row_id, loads that entry's notes from the system repository and
 * notifies the binding of the new list.
 */
using System.Collections.ObjectModel;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Common;

namespace ZenleLin.Sync.ViewModels
{
    /// <summary>
    /// The notes of one audit trail entry, oldest first.
    /// </summary>
    public class AuditTrailDetailViewModel : QuaralinViewModel
    {
        private ObservableCollection<AuditTrailDetail> _auditDetailTrailList;

        public AuditTrailDetailViewModel()
        { }

        public ObservableCollection<AuditTrailDetail> AuditDetailTrailList
        {
            get
            {
                return _auditDetailTrailList;
            }
        }

        public async override void WillAppear()
        {
            base.WillAppear();

            _auditDetailTrailList = await Repo.System.GetAuditTrailDetailAsync(GetIntNavParam("aud_i_row_id").Value);
            // The field is replaced, not filled, so only this notification makes a bound view pick
            // up the new collection.
            RaisePropertyChanged(() => AuditDetailTrailList);
        }
    }
}
