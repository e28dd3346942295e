/*
 * Lists HandheldSyncSession records in ListRowHandheldSync rows and takes its title from the
 * server-log resource string. CreateForm builds the root and the list, then CreateBindings
 * connects the list one way to HandheldSyncViewModel: Items fills it and
 * SyncSessionSelectedCommand receives selections. The bindings use the field that CreateForm sets,
 * so CreateForm comes first.
 */
using ZenleLin.Sync.ViewModels;
using ZenleLin.Models.Sync;
using ZenleLin.Sync.Forms.ListRows;
using ZenleLin.Core.Forms;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Rows;

namespace ZenleLin.Sync.Forms
{
    public class HandheldSyncForm : QuaralinForm
    {
        private IQuaralinList<HandheldSyncSession> _syncList;

        public HandheldSyncForm()
        {

        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement(null);
            _syncList = ElementFactory.CreateList<HandheldSyncSession, ListRowHandheldSync>();

            AddQuaralinListElement(_syncList);
            SupportBackArrow = true;
        }

        public override void CreateBindings()
        {
            // OneWay means the list takes its values from the view model and writes nothing back
            // to it.
            CreateBinding(_syncList)
                    .For(c => c.DataSource)
                    .To<HandheldSyncViewModel>(vm => vm.Items)
                    .OneWay()
                    .Apply();


            CreateBinding(_syncList)
                .For(c => c.ItemSelectedCommand)
                .To<HandheldSyncViewModel>(vm => vm.SyncSessionSelectedCommand)
                .OneWay()
                .Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.Sync_ServerLog;
        }
    }
}
