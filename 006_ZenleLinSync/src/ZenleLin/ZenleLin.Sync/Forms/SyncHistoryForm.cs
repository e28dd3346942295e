/*
 * Lists past sync runs as SyncHistory items drawn by ListRowSyncHistory. The list's DataSource is
 * bound to SyncHistoryList, and selecting an item runs the view model's ShowDetailsCommand.
 */
using ZenleLin.Core.Helpers;
using ZenleLin.Core.Resources;
using ZenleLin.Models.Sync;
using ZenleLin.Sync.Forms.ListRows;
using ZenleLin.Sync.ViewModels;
using ZenleLin.Core.Elements;

namespace ZenleLin.Sync.Forms
{
    public class SyncHistoryForm : QuaralinForm
    {
        private IQuaralinList<SyncHistory> _syncHistoryList;

        public SyncHistoryForm() { }

        public override void CreateForm()
        {
            SupportBackArrow = true;
            Root = ElementFactory.CreateRootElement(null);

            _syncHistoryList = ElementFactory.CreateList<SyncHistory, ListRowSyncHistory>();

            this.AddQuaralinListElement(_syncHistoryList);
        }
        public override void CreateBindings()
        {
            this.CreateBinding(_syncHistoryList).For(c => c.DataSource).To<SyncHistoryViewModel>(vm => vm.SyncHistoryList).Apply();
            // The selection binding is declared OneWay, while the DataSource binding above uses
            // the default mode.
            this.CreateBinding(_syncHistoryList).For(c => c.ItemSelectedCommand).To<SyncHistoryViewModel>(vm => vm.ShowDetailsCommand).OneWay().Apply();
        }

        public override string GetFormTitle() { return LanguageResources.Sync_History; }
    }
}
