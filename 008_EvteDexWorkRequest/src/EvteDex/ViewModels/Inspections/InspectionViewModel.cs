using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using ZenleLin;
using ZenleLin.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.ViewModels.Work;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Models.Work;

namespace EvteDex.WorkRequest.ViewModels.Inspections
{
    /// <summary>
    /// Main ViewModel for inspections
    /// </summary>
    public class InspectionViewModel : QuaralinViewModel
    {
        #region -- Navigation Parameter Names --
        public const string IHM_U_ROW_ID = "ihm_u_row_id";
        public const string FROM_ROUNDS = "from_rounds";
        #endregion

        #region -- Private Variables --
        private bool _isStatusBarVisible = true;    //Is status bar currently displayed
        private DateTime _startInspection;          //Start time of this inspection
        #endregion

        #region -- Status Bar and Tab Bar Items --
        private Inspection _currentInspection;
        public Inspection CurrentInspection
        {
            get { return _currentInspection; }
            private set 
            { 
                _currentInspection = value;
                // Subscribes to InspectionCompleted on each assignment, so this view model closes
                // itself when the inspection reports completion. DidAppear assigns only while
                // CurrentInspection is null, so the handler is attached once per instance.
                // Assigning null throws here.
                _currentInspection.InspectionCompleted += (sndr, args) => Close(this);                            
            }
        }
        private byte[] _signatureBytes;                             //Signature image bytes to send to inspection
        private int _selectedTabIndex = 0;                          //Currently selected tab index - 0=Question,1=Help,2=Notes,3=List,4=Summary
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            // Only a real change calls MoveToTab, so reselecting the current tab does not save the
            // question or raise bindings again.
            set { if (_selectedTabIndex != value) MoveToTab(value); }
        }
        public bool QuestionSectionVisible
        {
            get { return _questionSectionVisible; }
            set { Set(ref _questionSectionVisible, value); }
        }
        public bool ListSectionVisible    //Quick list section is visible
        {
            get { return _listSectionVisible; }
            set { Set(ref _listSectionVisible, value); }
        }
        public bool HelpSectionVisible      //Help tab section is visible
        {
            get { return _helpSectionVisible; }
            set { Set(ref _helpSectionVisible, value); }
        }
        public bool NotesSectionVisible     //Notes tab section is visible
        {
            get { return _notesSectionVisible; }
            set { Set(ref _notesSectionVisible, value); }
        }
        private bool _listSectionVisible = false;
        private bool _helpSectionVisible = false;
        private bool _notesSectionVisible = false;
        private bool _questionSectionVisible = true;    //Default is first tab - question is displayed

        public bool SummarySectionVisible   //Summary section is visible
        {
            get { return _summarySectionVisible; }
            set { Set(ref _summarySectionVisible, value); }
        }
        private bool _summarySectionVisible = false;

        #endregion

        #region -- Nav/Menu Button Visibility --
        public bool IsStatusBarVisible      //Status bar items are visible
        {
            get { return _isStatusBarVisible; }
            set { Set(ref _isStatusBarVisible, value); }
        }
        private bool _stopButtonVisible;
        public bool StopButtonVisible       //Stop button is visible
        {
            get { return _stopButtonVisible; }
            set { Set(ref _stopButtonVisible, value); }
        }
        /// <summary>
        /// This reads CurrentInspection.CurrentQuestion without a null check, so it is only valid
        /// after the inspection has loaded.
        /// </summary>
        public bool HelpTabEnabled          //Help tab is not grayed out
        { get { return CurrentInspection.CurrentQuestion.HasHelp && SelectedTabIndex == 0; } }
        public bool NotesTabEnabled         //Notes tab is enabled - only on the question tab
        { get { return SelectedTabIndex == 0; } }
        #endregion

        #region -- Initialization --
        public InspectionViewModel()
        {
        }
        public override void Start()
        {
            base.Start();
        }
        protected override void InitFromBundle(IMvxBundle parameters)
        {            
            base.InitFromBundle(parameters);
        }
        #endregion
        
        #region -- Current Inspection Lifecycle Managment --
        public async override void DidAppear()
        {
            base.DidAppear();

            // The inspection is loaded only on the first appearance. Later appearances keep the
            // loaded inspection, its start times and its event handlers.
            if (CurrentInspection == null)
            {
                try
                {
                    IsBusy = true;
                    Guid? ihm_u_row_id = GetGuidNavParam(IHM_U_ROW_ID);
                    // This is taken before the load, while InspectionStartTimeStamp below is taken
                    // after it. The two times differ by the load and audit duration.
                    _startInspection = DateTime.Now;
                    CurrentInspection = await Inspection.LoadIHMAsync(ihm_u_row_id);
                    await Repo.AuditTrail.BeginAsync(ZenleLin.Repository.Modules.AuditTrailService.EntityTypes.Inspection, CurrentInspection.ihm.ihm_u_row_id, CurrentInspection.Name, "Started Inspection.");
                    CurrentInspection.FromRounds = GetBoolNavParam(FROM_ROUNDS, false).Value;
                    CurrentInspection.InspectionStartTimeStamp = DateTime.Now;
                    CurrentInspection.WOM_U_ROW_ID = GetGuidNavParam("WOM_U_ROW_ID");
                    
                    CurrentInspection.QuestionChanged += UpdateUI;          //Whenever the quesiton changes, update all the bindings
                    CurrentInspection.ShowBusyCursor += (sndr, busyMessage) => Popups.ShowBusyCursor(busyMessage);          //Hook in the busy cursor to the inspection class
                    CurrentInspection.HideBusyCursor += (sndr, args) => Popups.HideBusyCursor();
                    CurrentInspection.GotoTab += (sndr, tabIdx) => SelectedTabIndex = tabIdx;
                    QuestionNotes = CurrentInspection.CurrentQuestion.Notes;

                    // A work order activity is only recorded for an inspection that was not opened
                    // from rounds and that has a WOM_U_ROW_ID.
                    if (!CurrentInspection.FromRounds && CurrentInspection.WOM_U_ROW_ID.HasValue)
                    {
                        await Repo.Work.AddWOAAsync(CurrentInspection.WOM_U_ROW_ID.Value, "IS", "InspectionStart", WorkOrderSummaryViewModel.StartViewTimeStamp.Value, DateTime.Now);
                    }

                
                    //Raise property changes
                    RaisePropertyChanged(() => CurrentInspection);
                    RaisePropertyChanged(() => InspectionName);
                    RaisePropertyChanged(() => IsPrevVisible);
                    RaisePropertyChanged(() => IsNextVisible);
                    RaisePropertyChanged(() => QuestionNotes);
                    Redraw();

                    IsBusy = false;
                    // The second Redraw reflects IsBusy having been cleared after the first one.
                    Redraw();
                }
                catch (Exception ex)
                {
                    // IsBusy is cleared before the error is handled so the busy state is not left
                    // on. If the load itself threw, CurrentInspection stays null and the next
                    // DidAppear tries again. A failure after the assignment does not retry.
                    IsBusy = false;

                    HandleDataError("Loading Existing Inspection", "ihm_u_row_id: " + GetGuidNavParam(IHM_U_ROW_ID), ex);
                }
            }
        }
        #endregion

        #region -- Question and Tab Navigation --
        /// <summary>
        /// Moves to the specified tab
        /// </summary>
        /// <param name="tabIndex"></param>
        private async void MoveToTab(int tabIndex)
        {
            //Save the current question
            await CurrentInspection.CurrentQuestion.Save(null);

            //Hide the current tab panel
            switch (_selectedTabIndex)
            {
                // This switch must run before the backing field is updated below, because it reads
                // the old index to hide the old panel. An index outside 0-4 hides nothing.
                case 0: QuestionSectionVisible = false; break;
                case 1: HelpSectionVisible = false; break;
                case 2: NotesSectionVisible = false; break;
                case 3: ListSectionVisible = false; break;
                case 4: SummarySectionVisible = false; break;
            }

            //Show new tab panel
            Set(ref _selectedTabIndex, tabIndex);
            // The field is set even for an index outside 0-4, in which case no panel is shown. It
            // is only set after the awaited Save of the current question finishes.
            switch (tabIndex)
            {
                case 0: QuestionSectionVisible = true; break;
                case 1: HelpSectionVisible = true; break;
                case 2: NotesSectionVisible = true; break;
                case 3: ListSectionVisible = true; break;
                case 4: SummarySectionVisible = true; break;
            }

            //Show Nav/Menu Buttons
            IsStatusBarVisible = (tabIndex == 0);   //Don't show staus bar buttons unless the first tab

            //Raise everything that changed
            RaiseAllPropertiesChanged();
            RaiseRefreshHeader();
        }
        public void GotoQuestion(Question qst)
        {
            // Switching to the question tab saves the current question first, through MoveToTab,
            // before the inspection moves to qst. This only happens when another tab was selected.
            SelectedTabIndex = 0;                       //Force question tab
            CurrentInspection.SetCurrentQuestion(qst);  //Tell inspection to goto the question
            IsQuestionMenuVisible = false;              //Make sure menu is hidden
            RaisePropertyChanged(() => IsPrevVisible);  //Raise prev/next changes
            RaisePropertyChanged(() => IsNextVisible);
            Redraw();
        }
        /// <summary>
        /// Help tab->Question tab
        /// Notes tab->Question tab
        /// List tab-Question tab(only if there is a next and selected checkbox)
        /// Summary tab ->Not Visible
        /// </summary>
        public bool IsNextVisible
        {
            get
            {
                // Bindings can read this before DidAppear has loaded the inspection.
                if (CurrentInspection == null)
                    return false;
                return SelectedTabIndex == 0 &&          //Question Tab
                        CurrentInspection.HasNextQuestion; //Has Next Question
            }
        }
        /// <summary>
        /// Help tab->Question tab(only if there is a previous)
        /// Notes tab->Question tab(only if there is a previous)
        /// List(doesn't exist in this tab)
        /// Summary tab (doesn't exist in this tab)
        /// </summary>
        public bool IsPrevVisible
        {
            get
            {
                if (CurrentInspection == null)
                    return false;
                return SelectedTabIndex == 0 &&            //Question Tab
                        CurrentInspection.HasPrevQuestion; //Has Prev
            }
        }

        #region -- Tab Nav Commands --
        public IMvxCommand ShowQuestionTabCommand
        {
            get { return new MvxCommand(() =>
                { SelectedTabIndex = 0; }); }
        }
        public IMvxCommand ShowHelpTabCommand
        {
            get{ return new MvxCommand(() =>
                { SelectedTabIndex = 1; }); }
        }
        public IMvxCommand ShowNotesTabCommand
        {
            get { return new MvxCommand(() =>
                { SelectedTabIndex = 2; }); }
        }
        public IMvxCommand ShowListTabCommand
        {
            get { return new MvxCommand(() =>
                { SelectedTabIndex = 3; }); }
        }
        public IMvxCommand ShowSummaryTabCommand
        {
            get { return new MvxCommand(() =>
                { SelectedTabIndex = 4; }); }
        }
        #endregion
        #endregion

        #region -- Util Commands --
        public IMvxCommand GoToFirstUnansweredCommand
        {
            get { return new MvxCommand(GotoFirstUnanswered); }
        }
        public IMvxCommand ClearPictureCommand
        {
            get { return new MvxCommand(ClearPicture); }
        }
        public IMvxCommand NAChangedCommand
        {
            get { return new MvxCommand<bool>(NAChanged); }
        }
        #endregion

        #region -- User Interface Bindings --
        public string InspectionName                        //For displaying in the titlebar
        {
            get { return CurrentInspection != null ? CurrentInspection.Name : "-"; }
        }
        public IMvxCommand TakePictureCommand
        {
            get { return new MvxCommand(() => ShowCamera()); }
        }
        public IMvxCommand SelectPhotoCommand
        {
            get { return new MvxCommand(() => SelectPhoto()); }
        }
        public IMvxCommand QuestionSelectedCommand
        {
            get
            {
                return new MvxCommand<Question>((Question qst) =>
                {
                    GotoQuestion(qst);
                });
            }
        }
        public IMvxCommand ShowQuestionMenuCommand                //For showing the main question menu                  
        {
            get { return new MvxCommand(() => IsQuestionMenuVisible = true); }
        }
        public IMvxCommand NextQuestionCommand
        {
            get { return new MvxCommand(async () => await CurrentInspection.NextQuestionAsync()); }
        }
        public IMvxCommand PrevQuestionCommand
        {
            get { return new MvxCommand(async () => await CurrentInspection.PrevQuestion()); }
        }
        public bool IsQuestionMenuVisible        //Property for displaying and showing the options menu
        {
            get { return _isQuestionMenuVisible; }
            // Unlike the Set based properties, this raises a change on every assignment, even when
            // the value is the same.
            set { _isQuestionMenuVisible = value; RaisePropertyChanged(() => IsQuestionMenuVisible); }
        }
        public IMvxCommand ShowHelpCommand
        {
            get { return new MvxCommand(() => ShowHelp()); }
        }
        public IMvxCommand ShowNotesCommand                //Shows the notes dialog for the entire inspection                                      
        {
            get { return new MvxCommand(() => ShowNotes()); }
        }
        public IMvxCommand FinishCommand
        {
            get { return new MvxCommand(() => Finish()); }
        }
        public IMvxCommand ValueReturnKeyCommand
        {
            get { return new MvxCommand(() => CurrentInspection.NextQuestion()); }
        }
        public string QuestionNotes           //Notes for the current question
        {
            get { return _questionNotes; }
            // Null is stored as an empty string and written straight through to the current
            // question. This requires a loaded inspection. The getter returns null until the first
            // assignment.
            set { _questionNotes = value == null ? string.Empty : value; CurrentInspection.CurrentQuestion.Notes = _questionNotes; }
        }

        public bool _isQuestionMenuVisible = false;
        public string _questionNotes = null;
        #endregion

        #region -- UI Updates for Property Changes --
        /// <summary>
        /// Update UI bindings for any and all question changes
        /// </summary>                      
        private void UpdateUI(object snd, EventArgs args)
        {
            //Update all the bindings
            QuestionNotes = CurrentInspection.CurrentQuestion.Notes;
            // The image download and keyboard state are updated before the bindings are raised and
            // the view is redrawn.
            DownloadImageIfNeccessary();
            ShowKeyboardIfNecessary();
            RaisePropertyChanged(() => IsPrevVisible);
            RaisePropertyChanged(() => IsNextVisible);
            RaisePropertyChanged(() => QuestionNotes);
            Redraw();
        }
        #endregion

        #region -- Help and Notes Popup Loading --
        public async void ShowHelp()
        {
            await Popups.ShowPopupAsync(CurrentInspection.CurrentQuestion.Help);
        }
        public async void ShowNotes()
        {
            string notes = await Popups.GetNotesAsync(CurrentInspection.Name,//Inspection Notes                 
                                LanguageResources.CommonNotes, CurrentInspection.CurrentQuestionNotes);        
            // A null result leaves the existing notes unchanged.
            if(notes != null)
            {
                CurrentInspection.CurrentQuestionNotes = notes;
            }
        }
        #endregion
        
        #region -- Image Loading for Photos --
        /// <summary>
        /// Downloads the image for the current question if nessessary
        /// </summary>
        public void DownloadImageIfNeccessary()
        {
            //If the question is anwered and has a photo, but there is no internal photo, then download the image
            if (CurrentInspection.CurrentQuestion.IsAnswered)
            {
                //Download Images
                switch (CurrentInspection.CurrentQuestion.QuestionType)
                {
                    case Question.QuestionTypes.Photo:
                        if (CurrentInspection.CurrentQuestion.Photo == null)
                            PerformNetworkOperation(async () =>
                            {
                                // The question is captured before the await, so the downloaded
                                // photo is assigned to the question that was current when the
                                // download started.
                                Question currQuestion = CurrentInspection.CurrentQuestion;
                                // The picture element is hidden for the duration of the download
                                // and shown again once the photo is assigned.
                                CurrentInspection.IsPictureElementVisible = false;                      
                                currQuestion.Photo = await CurrentInspection.CurrentQuestion.DownloadPicture();
                                CurrentInspection.IsPictureElementVisible = true; 
                            }, LanguageResources.DownloadingImagePleaseWait);
                        //If the image is already downloaded, nothing changes so we keep the current image
                        break;
                    case Question.QuestionTypes.Signature:
                        if (CurrentInspection.CurrentQuestion.SignatureImage == null)
                            PerformNetworkOperation(async () =>
                            {
                                CurrentInspection.CurrentQuestion.SignatureImage = await CurrentInspection.CurrentQuestion.DownloadPicture();
                                // SignatureBytes is derived from SignatureImage, so the view only
                                // picks up the new image when this change is raised.
                                RaisePropertyChanged(() => SignatureBytes);
                            }, LanguageResources.DownloadingImagePleaseWait);
                        else//Forces showing downloaded images
                            RaisePropertyChanged(() => SignatureBytes);
                        break;
                }
            }
        }
        public async Task<bool> UploadImage(IQuaralinPicture img)
        {            
            // The bool from PerformNetworkOperation is returned so callers apply the answer only
            // after a successful upload.
            return await PerformNetworkOperation(async () =>
            {
                await CurrentInspection.CurrentQuestion.UploadImageBytes(img);
            }, LanguageResources.UploadingPicturePleaseWait);
        }
        public override bool BackWasClicked()
        {
            return false;
        }

        private async void AddPicture(IQuaralinPicture image)
        {
            // The image is resized before upload, so the uploaded bytes and the stored Photo are
            // both the resized image.
            image.Resize(320,320);            
            // The answer status, photo and auto-advance are only applied when
            // PerformNetworkOperation reports success. A failed upload leaves the question
            // unchanged.
            if (await UploadImage(image))
            {
                CurrentInspection.CurrentQuestion.AnswerStatus = Question.AnswerStatusTypes.Answered;
                CurrentInspection.CurrentQuestion.Photo = image;
                CurrentInspection.IsPictureElementVisible = true;   //Make sure it's true so setting it false will raise a change                                  
                await CurrentInspection.CurrentQuestion.Save(null);
                CurrentInspection.NextQuestion();
            }
        }
        public async void ShowCamera()
        {
            IQuaralinPicture img = await Services.Imaging.GetPicture(ImagesPickerSource.Camera);
            if (img != null)
                AddPicture(img);
        }

        public async void SelectPhoto()
        {
            IQuaralinPicture img = await Services.Imaging.GetPicture(ImagesPickerSource.PhotoLibrary);
            if (img != null)
                AddPicture(img);
        }

        public byte[] SignatureBytes                     //Byte conversion for signature - if signature is nonnull, convert to byte stream
        {
            get 
            {
                return (CurrentInspection != null && CurrentInspection.CurrentQuestion.SignatureImage != null) 
                    ? CurrentInspection.CurrentQuestion.SignatureImage.GetBytes() : null;
            }
            set 
            {
                // The check compares array references, not contents. Passing the same array
                // instance again does nothing, while a new array with equal bytes uploads again.
                // The getter ignores _signatureBytes and always rebuilds the bytes from the
                // current question's SignatureImage.
                if (value != null && _signatureBytes != value)
                {
                    _signatureBytes = value;
                    // A new picture instance is resolved for each new signature array and filled
                    // from its bytes.
                    var signatureImage = Mvx.Create<IQuaralinPicture>();
                    signatureImage.SetBytes(value);                                                     
                    AddSignatureImage(signatureImage);
                }
                else if (value == null)
                {
                    _signatureBytes = null;
                    RemoveSignatureImge();
                }
            }
        }
        private async void AddSignatureImage(IQuaralinPicture image)
        {            
            if (await UploadImage(image))
            {
                CurrentInspection.CurrentQuestion.AnswerStatus = Question.AnswerStatusTypes.Answered;
                CurrentInspection.CurrentQuestion.SignatureImage = image;
                CurrentInspection.IsPictureElementVisible = true;   //Make sure it's true so setting it false will raise a change
                await CurrentInspection.CurrentQuestion.Save(null);//Save to clear all changes (So moving to next question doens't reload already downloaded images)
                CurrentInspection.NextQuestion();
            }
        }
        private async void RemoveSignatureImge()
        {
            CurrentInspection.CurrentQuestion.AnswerStatus = Question.AnswerStatusTypes.NotAnswered;
            CurrentInspection.CurrentQuestion.SignatureImage = null;
            CurrentInspection.IsPictureElementVisible = true;
            await CurrentInspection.CurrentQuestion.Save(null);//Save to clear all changes (If user clears the signature)
        }
        #endregion        

        #region -- Inspection Cleanup Handling --
        public async void Finish()
        {
            try
            {
                //Complete the IHM
                await CurrentInspection.Exit();
            }
            catch (Exception ex)
            {                
                // The error context falls back to a text label when the inspection or its ihm is
                // null.
                HandleDataError(
                    "Finish Inspection", 
                    CurrentInspection != null ? CurrentInspection.ihm != null ? CurrentInspection.ihm.ihm_u_row_id.ToString() : "IHM WAS NULL" : "Current Inspection was null"   , 
                    ex,
                    false);
            }
        }
        #endregion

        public bool ShouldNumberEntryFocus
        {
            get { return _shouldNumberEntryFocus; }
            set { Set(ref _shouldNumberEntryFocus, value); }
        }
        public bool ShouldTextEntryFocus
        {
            get { return _shouldTextEntryFocus; }
            set { Set(ref _shouldTextEntryFocus, value); }
        }
        private bool _shouldNumberEntryFocus = false;//Should the current question entry show a number keyboard and get focus
        private bool _shouldTextEntryFocus = false;//Should the current question entry show a text keyboard and get focus
        /// <summary>
        /// Shows the keyboard for the current question if nessessary (And gives focus to the entry, text or number)
        /// </summary>
        public void ShowKeyboardIfNecessary()
        {
            //For numbers all
            switch (CurrentInspection.CurrentQuestion.QuestionType)
            {
                case Question.QuestionTypes.Number:
                case Question.QuestionTypes.Range:       //Gets focus and moves to next q
                    // The other flag is cleared before this one is set, so both entries are never
                    // flagged to take focus at once. Number and Range share the number keyboard.
                    ShouldTextEntryFocus = false;
                    ShouldNumberEntryFocus = true;
                    break;
                case Question.QuestionTypes.Text:        //Entering text gets focus and keyboard, move to next after text                    
                    ShouldNumberEntryFocus = false;
                    ShouldTextEntryFocus = true;
                    break;
                // Other question types take no typed entry, so neither entry gets focus and the
                // keyboard is hidden.
                default:
                    ShouldNumberEntryFocus = false;
                    ShouldTextEntryFocus = false;
                    HideKeyboard();
                    break;
            }

        }
        public void NAChanged(bool isNAed)
        {
            // Marking N/A advances to the next question. Clearing N/A stays on the current
            // question.
            if (isNAed)
            {
                CurrentInspection.CurrentQuestion.IsNAed = true;
                CurrentInspection.NextQuestion();
            }
            else
            {
                CurrentInspection.CurrentQuestion.IsNAed = false;
            }
        }
        public void ClearPicture()
        {
            // Unlike RemoveSignatureImge, this does not call Save on the question.
            CurrentInspection.CurrentQuestion.AnswerStatus = Question.AnswerStatusTypes.NotAnswered;
            CurrentInspection.CurrentQuestion.Photo = null;
            CurrentInspection.IsPictureElementVisible = false;            
        }
        /// <summary>
        /// Locate and display the first unanswered question
        /// </summary>
        public void GotoFirstUnanswered()
        {
            // Sections and questions are searched in their stored order, and the first unanswered
            // question wins.
            foreach (Section sec in CurrentInspection.Sections)
            {
                foreach (Question qst in sec.Questions)
                {
                    if (!qst.IsAnswered)
                    {
                        SelectedTabIndex = 0;
                        GotoQuestion(qst);
                        return;
                    }
                }
            }

            // Reached when every question is answered, including when there are no sections or
            // questions.
            Popups.ShowPopup(LanguageResources.InspectionNoUnansweredQuestions);
        }
    }
}
