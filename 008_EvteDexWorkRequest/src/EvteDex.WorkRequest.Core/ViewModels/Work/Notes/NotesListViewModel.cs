/*
 * Shows the activity records of one work order, filtered by one activity type, with the work order
 * id and the type both read from navigation parameters. DidAppear reloads the list each time the
 * view appears, then raises change notifications for the title and the list and redraws. The add
 * and edit commands open NotesEditViewModel and pass the current activity type along. Delete
 * removes a record through the repository and then reloads the list. The list, HasNotes and
 * AreNotesEmpty are all set in RefreshNotesList.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;
using ZenleLin;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Models.Work;
using ZenleLin.Core.Elements;

using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.ViewModels.Work.Notes
{
    public class NotesListViewModel : QuaralinViewModel
    {

        #region Backing

        /// <summary>
        /// Replaced as a whole on each refresh rather than changed in place, so views learn of the
        /// new list only through the NotesItems notification.
        /// </summary>
        private ObservableCollection<WorkOrderActivity> _notesItems;

        #endregion

        #region Constants

        /// <summary>
        /// Navigation parameter keys read by this view model; the caller supplies their values.
        /// </summary>
        public const string ACTIVITY_TYPE = "ACTIVITY_TYPE";
        public const string WOM_U_ROW_ID = "WOM_U_ROW_ID";
        public const string CREATE_USER = "CREATE_USER";

        #endregion

        #region Constructor

        public NotesListViewModel()
        {
        }

        #endregion

        #region Base

        /// <summary>
        /// Reloads on every appearance, so notes saved in NotesEditViewModel show up on return;
        /// FormName is raised after the load.
        /// </summary>
        public override async void DidAppear()
        {
            base.DidAppear();
            await RefreshNotesList();
            RaisePropertyChanged(() => FormName);
            Redraw();
        }

        private async Task RefreshNotesList()
        {

            string requestor = GetStringNavParam(CREATE_USER);

            // Needs WOM_U_ROW_ID among the navigation parameters, because the result is cast
            // directly to Guid.
            var woaList = await Repo.Work.GetActivitiesForWOAsync((Guid)GetGuidNavParam(WOM_U_ROW_ID), GetStringNavParam(ACTIVITY_TYPE));
            _notesItems = woaList.ToObservableCollection();


            // The flag is set only on the loaded objects; the match is exact string equality with
            // the CREATE_USER parameter.
            foreach (WorkOrderActivity woa in _notesItems)
            {
                if (woa.woa_c_create_user == requestor)
                {
                    woa.CreatedByRequestor = true;
                }
            }

            // Both flags come from the same Any() check, so they always hold opposite values.
            HasNotes = _notesItems.Any();
            AreNotesEmpty = !_notesItems.Any();

            RaisePropertyChanged(() => NotesItems);



        }

        #endregion

        #region Properties

        public string FormName
        {
            get
            {
                string retVal = string.Empty;

                // For example, "PN" gives WorkOrderPartsNeeded; any code not listed, or a missing
                // one, gives CommonNotes.
                switch (GetStringNavParam(ACTIVITY_TYPE))
                {
                    case "WN":
                        retVal = LanguageResources.WorkOrderNotes;
                        break;
                    case "PN":
                        retVal = LanguageResources.WorkOrderPartsNeeded;
                        break;
                    case "MU":
                        retVal = LanguageResources.WorkOrderPartsUsed;
                        break;
                    case "MLB":
                        retVal = LanguageResources.LogBookEntry;
                        break;
                    default:
                        retVal = LanguageResources.CommonNotes;
                        break;
                }

                return retVal;

            }
        }

        /// <summary>
        /// Read-only and null until the first refresh finishes.
        /// </summary>
        public ObservableCollection<WorkOrderActivity> NotesItems
        {
            get { return _notesItems; }
        }

        private bool _areNotesEmpty;

        public bool AreNotesEmpty
        {
            get { return _areNotesEmpty; }
            set { Set(ref _areNotesEmpty, value); }
        }

        private bool _hasNotes;

        public bool HasNotes
        {
            get { return _hasNotes; }
            set { Set(ref _hasNotes, value); }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// A new note gets IS_EDITING false and the parent work order id, but no activity id.
        /// </summary>
        public void AddNote()
        {
            ShowViewModel<NotesEditViewModel>(
                GuidLaunchArg.Create(NotesEditViewModel.WOM_U_ROW_ID, GetGuidNavParam(WOM_U_ROW_ID).Value), // note wom_u_row_id
                BoolLaunchArg.Create(NotesEditViewModel.IS_EDITING, false),
                StrLaunchArg.Create(NotesEditViewModel.ACTIVITY_TYPE, GetStringNavParam(ACTIVITY_TYPE))
                

            );
        }

        /// <summary>
        /// The record deleted is the click's SelectedItem; the list is then reloaded from the
        /// repository rather than trimmed locally.
        /// </summary>
        public async void DeleteNote(ClickInfo<WorkOrderActivity> item)
        {
            await Repo.Work.DeletWOA_Async(item.SelectedItem);
            RefreshNotesList();
        }

        /// <summary>
        /// Editing passes the activity's own id instead of the work order id.
        /// </summary>
        public void EditNote(WorkOrderActivity woa)
        {
            
            ShowViewModel<NotesEditViewModel>(
                BoolLaunchArg.Create(NotesEditViewModel.IS_EDITING, true), 
                StrLaunchArg.Create(NotesEditViewModel.ACTIVITY_TYPE, GetStringNavParam(ACTIVITY_TYPE)),
                GuidLaunchArg.Create(NotesEditViewModel.WOA_U_ROW_ID, woa.woa_u_row_id)
            );
        }

        #endregion

        #region Command

        /// <summary>
        /// Each get builds a new command instance.
        /// </summary>
        public IMvxCommand AddCommand
        {
            get
            {
                return new MvxCommand(() => AddNote());
            }
        }

        public IMvxCommand EditNoteCommand
        {
            get
            {
                return new MvxCommand<WorkOrderActivity>(n => EditNote(n));
            }
        }

        public IMvxCommand DeleteNoteCommand
        {
            get
            {
                return new MvxCommand<ClickInfo<WorkOrderActivity>>(i => DeleteNote(i));
            }
        }

        #endregion

    }
}
