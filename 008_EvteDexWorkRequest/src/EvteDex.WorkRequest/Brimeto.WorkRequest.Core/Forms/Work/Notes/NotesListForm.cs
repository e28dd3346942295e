/*
 * Lists a work order's notes, each a WorkOrderActivity drawn by a NotesListRow. A plus button adds
 * a note, and a message section appears when there are none. SetOptions creates the add button and
 * CreateForm builds the list and the message section. CreateBindings then wires them all to
 * NotesListViewModel, so both must run before it. Selecting a row goes to EditNoteCommand, a row's
 * button to DeleteNoteCommand, and the plus button to AddCommand.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Forms.Work.ListRows;
using ZenleLin.Core.Elements;
using EvteDex.WorkRequest.Resources;
using ZenleLin.Models.Work;
using EvteDex.WorkRequest.ViewModels.Work.Notes;
using ZenleLin.Core.Forms;
using ZenleLin.Core.Controls;

namespace EvteDex.WorkRequest.Forms.Work.Notes
{
	public class NotesListForm : QuaralinForm
	{
        IQuaralinList<WorkOrderActivity>  _notesList;
        IQuaralinTopNavButton             _addButton;

        IQuaralinSection                  _noNotesSection;
        IQuaralinStringElement            _noNotesMessage;


        public NotesListForm()
		{
        }

        public override void SetOptions()
        {
            // The add button is made here rather than in CreateForm, so _addButton exists only
            // once SetOptions has run.
            SupportBackArrow = true;
            _addButton       = AddRightTopImageButton("Plus");
            HasSyncStatus    = true;
        }


        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            _noNotesSection         = ElementFactory.CreateSection();
            // With a null caption that is also hidden, only the localized no-notes text shows.
            _noNotesMessage         = ElementFactory.CreateStringElement(null, LanguageResources.WorkNoNotesAvailable);
            _noNotesMessage.CaptionVisible = false;
            _noNotesSection.Add(_noNotesMessage);

            // Create the list and add it to the screen.
            _notesList = ElementFactory.CreateList<WorkOrderActivity, NotesListRow>();
            // The list is added through AddQuaralinListElement rather than into Root, while the
            // empty-message section goes into Root below.
            AddQuaralinListElement(_notesList);

            Root.Add(_noNotesSection);
        }


        public override void CreateBindings()
        {
            CreateBinding(_addButton).For(c => c.TapCommand).To<NotesListViewModel>(vm => vm.AddCommand).Apply();

            // The list and the message section take their visibility from two separate flags,
            // HasNotes and AreNotesEmpty. Only one of them shows while the view model keeps the
            // flags opposite.
            CreateBinding(_notesList).For(c => c.IsVisible).To<NotesListViewModel>(vm => vm.HasNotes).Apply();
            CreateBinding(_noNotesSection).For(c => c.IsVisible).To<NotesListViewModel>(vm => vm.AreNotesEmpty).Apply();

            CreateBinding(_notesList).For(c => c.DataSource).To<NotesListViewModel>(vm => vm.NotesItems).Apply();
            CreateBinding(_notesList).For(c => c.ItemSelectedCommand).To<NotesListViewModel>(vm => vm.EditNoteCommand).Apply();
            // A row's button fires ButtonClickedCommand apart from selecting the row, so deleting
            // and editing are separate gestures.
            CreateBinding(_notesList).For(c => c.ButtonClickedCommand).To<NotesListViewModel>(vm => vm.DeleteNoteCommand).Apply();

            CreateBinding(this).For(c => c.FormTitle).To<NotesListViewModel>(vm => vm.FormName).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncInProcess).To<NotesListViewModel>(vm => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand).To<NotesListViewModel>(vm => vm.SyncNowCommand).Apply();
        }


        public override string GetFormTitle()
        {
            return string.Empty;
        }
    }
}
