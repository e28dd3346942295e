/*
 * Shows a list of Outbox records, each drawn by ListRowOutbox, with a top-right clear-all text
 * button. The list's DataSource and ItemSelectedCommand and the button's TapCommand are bound to
 * OutboxViewModel. The bindings use fields assigned in SetOptions and CreateForm.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Models.Sync;
using ZenleLin.Sync.Forms.ListRows;
using ZenleLin.Sync.ViewModels;

namespace ZenleLin.Sync.Forms
{
    public class OutboxForm : QuaralinForm
    {
        private IQuaralinList<Outbox> _outboxList;
        private IQuaralinTopNavButton _clearOutboxButton;

        public OutboxForm() : base() { }

        public override void SetOptions()
        {
            SupportBackArrow = true;
            _clearOutboxButton = AddRightTopTextButton(LanguageResources.Sync_Outbox_Clear_All);
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            // The type arguments give the item type (Outbox) and the row type (ListRowOutbox) that
            // draws each item.
            _outboxList = ElementFactory.CreateList<Outbox, ListRowOutbox>();

            // The list goes in through AddQuaralinListElement rather than Root.Add.
            AddQuaralinListElement(_outboxList);
        }

        public override void CreateBindings()
        {
            // The rows shown follow vm.OutboxList.
            base.CreateBinding(_outboxList)
                .For(c => c.DataSource)
                .To<OutboxViewModel>(vm => vm.OutboxList)
                .Apply();

            // Selecting a row runs ShowOutboxItemCommand on the view model.
            base.CreateBinding(_outboxList)
                .For(c => c.ItemSelectedCommand)
                .To<OutboxViewModel>(vm => vm.ShowOutboxItemCommand)
                .Apply();

            // The top button's tap runs ClearOutboxCommand and depends on SetOptions having
            // created _clearOutboxButton.
            base.CreateBinding(_clearOutboxButton)
                .For(c => c.TapCommand)
                .To<OutboxViewModel>(vm => vm.ClearOutboxCommand)
                .Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.Sync_Outbox;
        }
    }
}
