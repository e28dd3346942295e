/*
 * Builds a list screen of print queue entries with a back arrow and no top-bar button. Its
 * bindings target PrintQueueViewModel, the same members the queue form uses, so its data context
 * must expose PrintQueueItems and ShowPrintQueueItemCommand.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels.PrintQueue;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Resources;
using ZenleLin.Models;
using ZenleLin.Core.Forms.PrintQueue.ListRows;
using ZenleLin.Models.Common;

using MvvmCross.Binding.BindingContext;

namespace ZenleLin.Core.Forms.PrintQueue
{
    public class PrintQueueHistoryForm : QuaralinForm
    {
        #region Field Declarations

        // Page Elements
        private IQuaralinList<ZenleLin.Models.Common.PrintQueue> _queueItems;

        #endregion

        public PrintQueueHistoryForm()
        {
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            var mainSection = ElementFactory.CreateSection();

            // Rows use PrintQueueItemListRow, the same row type as the queue form, so both screens
            // draw entries the same way.
            _queueItems = ElementFactory.CreateList<ZenleLin.Models.Common.PrintQueue, PrintQueueItemListRow>();

            mainSection.Add(_queueItems);
            Root.Add(mainSection);

            SupportBackArrow = true;
        }

        public override void CreateBindings()
        {
            CreateBinding<IQuaralinList<ZenleLin.Models.Common.PrintQueue>>(_queueItems)
                .For(sl => sl.DataSource)
                .To<PrintQueueViewModel>(vm => vm.PrintQueueItems)
                .Apply();

            // As on the queue form, tapping a row runs ShowPrintQueueItemCommand.
            CreateBinding<IQuaralinList<ZenleLin.Models.Common.PrintQueue>>(_queueItems)
                .For(sl => sl.ItemSelectedCommand)
                .To<PrintQueueViewModel>(vm => vm.ShowPrintQueueItemCommand)
                .Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.PrintHistory_PrintHistory;
        }

    }
}
