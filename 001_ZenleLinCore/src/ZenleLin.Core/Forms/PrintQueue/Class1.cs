/*
 * Builds the print queue screen: one section with a list of print queue entries drawn by
 * PrintQueueItemListRow, a top-right text button for history, and a back arrow. CreateBindings
 * connects the list's data, the list's selection and the button's tap to PrintQueueViewModel
 * members. It reads the fields that CreateForm sets, so CreateForm must run first.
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
    public class PrintQueueForm : QuaralinForm
    {
        #region Field Declarations

        // Page Elements
        private IQuaralinList<ZenleLin.Models.Common.PrintQueue> _queueItems;
        private IQuaralinTopNavButton _showHistory;

        #endregion

        public PrintQueueForm()
        {
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            var mainSection = ElementFactory.CreateSection();

            _queueItems = ElementFactory.CreateList<ZenleLin.Models.Common.PrintQueue, PrintQueueItemListRow>();

            mainSection.Add(_queueItems);
            Root.Add(mainSection);

            // The returned button is kept so that CreateBindings can attach the history command to
            // its tap.
            _showHistory = AddRightTopTextButton(LanguageResources.Print_HistoryButton);

            SupportBackArrow = true;
        }

        public override void CreateBindings()
        {
            CreateBinding<IQuaralinTopNavButton>(_showHistory)
                .For(sl => sl.TapCommand)
                .To<PrintQueueViewModel>(vm => vm.ShowPrintHistoryCommand)
                .Apply();

            CreateBinding<IQuaralinList<ZenleLin.Models.Common.PrintQueue>>(_queueItems)
                .For(sl => sl.DataSource)
                .To<PrintQueueViewModel>(vm => vm.PrintQueueItems)
                .Apply();

            // This is a second binding on the same list: rows come from PrintQueueItems, and a
            // tapped row goes to ShowPrintQueueItemCommand.
            CreateBinding<IQuaralinList<ZenleLin.Models.Common.PrintQueue>>(_queueItems)
                .For(sl => sl.ItemSelectedCommand)
                .To<PrintQueueViewModel>(vm => vm.ShowPrintQueueItemCommand)
                .Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.Print_PrintQueue;
        }

    }
}
