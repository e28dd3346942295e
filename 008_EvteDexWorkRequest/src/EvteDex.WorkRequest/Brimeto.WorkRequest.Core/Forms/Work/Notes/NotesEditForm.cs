/*
 * Shows one multi-line text field for editing a work order activity's details text, with Cancel
 * and Save buttons in the top bar and a sync status indicator. CreateForm creates the buttons and
 * the field and stores them in fields. CreateBindings then wires those fields to
 * NotesEditViewModel, so CreateForm must run before it.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.Elements;
using EvteDex.WorkRequest.Resources;
using ZenleLin.Models.Work;
using EvteDex.WorkRequest.ViewModels.Work.Notes;
using ZenleLin.Core.Forms;


namespace EvteDex.WorkRequest.Forms.Work.Notes
{
	public class NotesEditForm : QuaralinForm
	{
        IQuaralinTopNavButton _cancel;
        IQuaralinTopNavButton _save;

        IQuaralinMultiLineEditElement _notes;


        public NotesEditForm()
		{
        }

        public override void SetOptions()
        {
            base.SetOptions();
            // Asks for a sync status display, whose SyncStatusElement is bound to the view model's
            // sync state in CreateBindings.
            HasSyncStatus = true;
        }


        public override void CreateForm()
        {
            _cancel = AddLeftTopTextButton(LanguageResources.CommonCancel);
            _save   = AddRightTopTextButton(LanguageResources.CommonSave);

            Root = ElementFactory.CreateRootElement();

            IQuaralinSection section = ElementFactory.CreateSection();

            // The field starts empty and is filled by the binding to woa_c_activity_details.
            // Hiding the caption and fixing the edit area at 200 leaves a plain text box.
            _notes = ElementFactory.CreateMultiLineEditElement(string.Empty);
            _notes.CaptionVisible = false;
            _notes.EditFieldHeight = 200.0;

            section.Add(_notes);

            Root.Add(section);
        }


        public override void CreateBindings()
        {
            CreateBinding(_cancel).For(c => c.TapCommand).To<NotesEditViewModel>(vm => vm.CancelCommand).Apply();
            CreateBinding(_save).For(c => c.TapCommand).To<NotesEditViewModel>(vm => vm.SaveCommand).Apply();

            // The note text is the activity's woa_c_activity_details field itself; there is no
            // separate note object.
            CreateBinding(_notes).For(c => c.Value).To<NotesEditViewModel>(vm => vm.WorkOrderActivity.woa_c_activity_details).Apply();


            CreateBinding(this).For(c => c.FormTitle).To<NotesEditViewModel>(vm => vm.FormName).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncInProcess).To<NotesEditViewModel>(vm => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand).To<NotesEditViewModel>(vm => vm.SyncNowCommand).Apply();

        }


        /// <summary>
        /// Returns an empty string because the visible title comes from the FormTitle binding to
        /// FormName instead.
        /// </summary>
        public override string GetFormTitle()
        {
            return string.Empty;
        }
    }
}
