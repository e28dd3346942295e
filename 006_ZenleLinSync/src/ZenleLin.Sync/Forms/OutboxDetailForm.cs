/*
 * Shows one outbox entry as captioned string rows in two sections, plus a top-right text button.
 * Each row's Value and the button's TapCommand are bound to properties of OutboxDetailViewModel.
 * CreateBindings reads fields that SetOptions and CreateForm assign, so both of those need to have
 * run before it.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Sync.ViewModels;

namespace ZenleLin.Sync.Forms
{
    public class OutboxDetailForm : QuaralinForm
    {
        /// <summary>
        /// Assigned in SetOptions through AddRightTopTextButton, so it sits in the top navigation
        /// and not in the Root tree built by CreateForm.
        /// </summary>
        private IQuaralinTopNavButton _clearOutboxButton;
        private IQuaralinStringElement _objectType;
        private IQuaralinStringElement _retryCount;
        private IQuaralinStringElement _lastAttempt;
        private IQuaralinStringElement _status;
        private IQuaralinStringElement _notes;

        public OutboxDetailForm() : base() { }

        public override void SetOptions()
        {
            SupportBackArrow = true;
            _clearOutboxButton = AddRightTopTextButton(LanguageResources.Sync_Outbox_Clear);
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            var objectTypeSection = ElementFactory.CreateSection(string.Empty);
            objectTypeSection.IsTopMarginVisible = false;
            _objectType = ElementFactory.CreateStringElement(LanguageResources.Sync_Outbox_Detail_Description);
            _retryCount = ElementFactory.CreateStringElement(LanguageResources.Sync_Outbox_Detail_RetryCount);
            _status = ElementFactory.CreateStringElement(LanguageResources.Common_Status);
            _lastAttempt = ElementFactory.CreateStringElement(LanguageResources.Sync_Outbox_Detail_LastAttempt);
            // The order of the Add calls, not the order of creation, sets the row sequence:
            // description, status, retry count, then last attempt.
            objectTypeSection.Add(_objectType);
            objectTypeSection.Add(_status);
            objectTypeSection.Add(_retryCount);
            objectTypeSection.Add(_lastAttempt);

            // The section caption and the notes row caption use the same resource text.
            var infoSection = ElementFactory.CreateSection(LanguageResources.Sync_Outbox_Detail_Notes);
            _notes = ElementFactory.CreateStringElement(LanguageResources.Sync_Outbox_Detail_Notes);
            // The row hides its own caption so the label appears only as the section header.
            // Wrapping lets a long note span several lines.
            _notes.CaptionVisible = false;
            _notes.ShouldWrap = true;
            infoSection.Add(_notes);

            Root.Add(objectTypeSection);
            Root.Add(infoSection);
        }

        public override void CreateBindings()
        {
            // Four rows read fields of vm.OutboxItem directly. Only the last-attempt row binds to
            // DateDisplay, a property on the view model itself.
            base.CreateBinding(_objectType)
                .For(c => c.Value)
                .To<OutboxDetailViewModel>(vm => vm.OutboxItem.out_c_description)
                .Apply();

            base.CreateBinding(_status)
                .For(c => c.Value)
                .To<OutboxDetailViewModel>(vm => vm.OutboxItem.out_c_status)
                .Apply();

            base.CreateBinding(_retryCount)
                .For(c => c.Value)
                .To<OutboxDetailViewModel>(vm => vm.OutboxItem.out_i_retry_count)
                .Apply();

            // DateDisplay supplies the shown text in place of a raw OutboxItem field.
            base.CreateBinding(_lastAttempt)
                .For(c => c.Value)
                .To<OutboxDetailViewModel>(vm => vm.DateDisplay)
                .Apply();

            base.CreateBinding(_notes)
                .For(c => c.Value)
                .To<OutboxDetailViewModel>(vm => vm.OutboxItem.out_c_notes)
                .Apply();

            // Tapping the top button runs ClearOutboxItemCommand. The binding needs
            // _clearOutboxButton, which only SetOptions assigns.
            base.CreateBinding(_clearOutboxButton)
                .For(c => c.TapCommand)
                .To<OutboxDetailViewModel>(vm => vm.ClearOutboxItemCommand)
                .Apply();
        }

        public override string GetFormTitle()
        {
            // The title comes from localized resources, as the captions do.
            return LanguageResources.Sync_Outbox_Detail;
        }
    }
}
