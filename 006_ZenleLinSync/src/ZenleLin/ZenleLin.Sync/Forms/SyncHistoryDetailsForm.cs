/*
 * Shows the details of one sync history entry as a list of SyncHistoryDetail items. Each item is
 * drawn by ListRowSyncHistoryDetail, and the list is filled by binding its DataSource to the view
 * model's SyncHistoryDetailList.
 */
using ZenleLin.Core.Helpers;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Models.Sync;
using ZenleLin.Sync.Forms.ListRows;
using ZenleLin.Sync.ViewModels;

namespace ZenleLin.Sync.Forms
{
    public class SyncHistoryDetailsForm : QuaralinForm
    {
        private IQuaralinList<SyncHistoryDetail> _syncHistoryDetailList;

        public SyncHistoryDetailsForm() { }

        public override void SetOptions()
        {
            // Unlike the other sync forms, this one turns on the back arrow in SetOptions rather
            // than in CreateForm, after the base options are applied.
            base.SetOptions();

            SupportBackArrow = true;
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement(null);

            _syncHistoryDetailList = ElementFactory.CreateList<SyncHistoryDetail, ListRowSyncHistoryDetail>();

            this.AddQuaralinListElement(_syncHistoryDetailList);
        }
        public override void CreateBindings()
        {
            // Only the data is bound here; no item-selected command is bound, so the rows are for
            // display only.
            this.CreateBinding(_syncHistoryDetailList).For(c => c.DataSource).To<SyncHistoryDetailsViewModel>(vm => vm.SyncHistoryDetailList).Apply();
        }

        public override string GetFormTitle() { return LanguageResources.Sync_History_Details; }
    }
}
