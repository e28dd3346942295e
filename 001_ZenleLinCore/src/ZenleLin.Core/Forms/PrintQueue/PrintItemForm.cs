/*
 * Builds the detail screen for one print queue entry. An overview section shows the entry's
 * description, and an actions section holds open, print and remove buttons in that order.
 * CreateBindings links the description element and each button to PrintItemViewModel members. It
 * uses the element fields that CreateForm fills in, so CreateForm must be called before it.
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
    public class PrintItemForm : QuaralinForm
    {
        #region Field Declarations

        private IQuaralinStringElement _documentName;
        private IQuaralinButtonElement _openDocument;
        private IQuaralinButtonElement _printDocument;
        private IQuaralinButtonElement _removeFromQueue;

        #endregion

        public PrintItemForm()
        {
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();
            
            var printItemSection = ElementFactory.CreateSection(LanguageResources.PrintItem_Overview);
            _documentName = ElementFactory.CreateStringElement(LanguageResources.PrintItem_Document);
            printItemSection.Add(_documentName);

            Root.Add(printItemSection);

            var actionSection = ElementFactory.CreateSection(LanguageResources.PrintItem_Actions);

            _openDocument = ElementFactory.CreateButtonElement(LanguageResources.PrintItem_Open);
            _printDocument = ElementFactory.CreateButtonElement(LanguageResources.PrintItem_Print);
            _removeFromQueue = ElementFactory.CreateButtonElement(LanguageResources.PrintItem_Remove);

            actionSection.Add(_openDocument);
            actionSection.Add(_printDocument);
            actionSection.Add(_removeFromQueue);

            Root.Add(actionSection);

            SupportBackArrow = true;
        }

        public override void CreateBindings()
        {
            // The binding path goes through QueueItem, so the text shown is prq_c_description of
            // whichever entry the view model currently holds.
            CreateBinding(_documentName).For(sl => sl.Value).To<PrintItemViewModel>(vm => vm.QueueItem.prq_c_description).Apply();
            // Each button's tap goes to its own command: remove to RemoveCommand, print to
            // PrintItemCommand, and open to ShowItemCommand.
            CreateBinding(_removeFromQueue).For(sl => sl.TapCommand).To<PrintItemViewModel>(vm => vm.RemoveCommand).Apply();
            CreateBinding(_printDocument).For(sl => sl.TapCommand).To<PrintItemViewModel>(vm => vm.PrintItemCommand).Apply();
            CreateBinding(_openDocument).For(sl => sl.TapCommand).To<PrintItemViewModel>(vm => vm.ShowItemCommand).Apply();
        }

        public override string GetFormTitle()
        {
            // The form title uses the same resource string as the print button's label.
            return LanguageResources.PrintItem_Print;
        }
    }
}
