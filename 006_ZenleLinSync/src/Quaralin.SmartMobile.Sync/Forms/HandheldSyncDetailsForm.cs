/*
 * Shows HandheldSyncLog entries in ListRowHandheldSyncLog rows, behind a back arrow, with its
 * title taken from the history-details resource. CreateForm builds the list; CreateBindings then
 * fills it one way from HandheldSyncDetailsViewModel.Items. No selection command is bound, so
 * tapping a row triggers nothing here.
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
	public class HandheldSyncDetailsForm : QuaralinForm
	{
		private IQuaralinList<HandheldSyncLog> _syncLogList;

		public HandheldSyncDetailsForm ()
		{
           
		}

		public override void CreateForm ()
		{
			Root = ElementFactory.CreateRootElement (null);

            _syncLogList = ElementFactory.CreateList <HandheldSyncLog, ListRowHandheldSyncLog>();

			AddQuaralinListElement (_syncLogList);


			SupportBackArrow = true;
		}

        public override void CreateBindings ()
		{
            CreateBinding (_syncLogList)
                    .For (c => c.DataSource)
                    .To<HandheldSyncDetailsViewModel> (vm => vm.Items)
                    .OneWay()
                    .Apply();
		}

        public override string GetFormTitle()
        {
            return LanguageResources.Sync_History_Details;
        }
	}
}
