/*
 * Builds an inspection screen that answers one question at a time and binds every part of it to
 * InspectionViewModel. SetOptions adds five bottom tabs, the top navigation buttons and a status
 * header. CreateForm builds the question, help, notes, list and summary sections into Root.
 * CreateBindings then wires each element to view model properties and commands. CreateBindings
 * reads fields assigned in both earlier methods, so both must have run before it. The question
 * section holds one input per answer kind, and each input is shown or hidden by its own flag on
 * CurrentInspection.
 */
using ZenleLin.Core;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using MvvmCross.Binding;
using MvvmCross.Platform;
using EvteDex.WorkRequest.Controls;
using EvteDex.WorkRequest.Forms.Inspections.ListRows;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Inspections;

namespace EvteDex.WorkRequest.Forms.Inspections
{ 
    public class InspectionFormV2 : QuaralinForm
    {
        #region question section v2

        /// <summary>
        /// Answer list for list-type questions. Its rows come from
        /// CurrentInspection.AvailableAnswers, and selection is routed to CurrentInspection
        /// commands.
        /// </summary>
        IQuaralinMiniList<AnswerOption> _listQuestionType;
        /// <summary>
        /// Numeric answer entry. It shares CurrentAnswerValue with the multi-line text entry.
        /// </summary>
        IQuaralinEntryElement _valueEntryQuestionType;

        IQuaralinSection _questionSection;

        IQuaralinMultiLineEditElement _textEntryQuestiontype;

        /// <summary>
        /// On/off answer bound to CurrentAnswerValueBool.
        /// </summary>
        IQuaralinOnOffElement _okQuestionType;

        IQuaralinDatePickerElement _datePickerQuestionType;

        /// <summary>
        /// Signature pad whose captured bytes go to SignatureBytes through the only explicitly
        /// two-way binding in this form.
        /// </summary>
        IQuaralinSignatureElement _signatureQuestionType;

        IQuaralinButtonElement _takePicturePhotoButton;

        IQuaralinButtonElement _uploadPhotoButton;

        IQuaralinButtonElement _clearPhotoButton;
        /// <summary>
        /// Shows CurrentQuestion.Photo. The three photo buttons above are placed beneath it in the
        /// question section.
        /// </summary>
        IQuaralinPictureElement _pictureElement;


        /// <summary>
        /// Header navigation buttons. Their visibility and taps are bound to the view model's
        /// previous, next and finish members.
        /// </summary>
        IQuaralinTopNavButton _prevButton;
        IQuaralinTopNavButton _nextButton;
        IQuaralinTopNavButton _stopHeaderButton;

        /// <summary>
        /// Header control for the current question. It shows the question text, the N/A toggle and
        /// the required-notes warning, and it is added through AddControl rather than Add.
        /// </summary>
        IInspectionQuestion _inspectionQuestion;
        #endregion

        #region Summary section v2
        IQuaralinSection _summarySection;
        /// <summary>
        /// Read-only summary rows showing counts from CurrentInspection.
        /// </summary>
        IQuaralinStringElement _totalQuestions;
        IQuaralinStringElement _answered;
        IQuaralinStringElement _notAnswered;
        IQuaralinStringElement _answeredOnServer;
        /// <summary>
        /// Runs FinishCommand, the same command as the header Stop button.
        /// </summary>
        IQuaralinButtonElement _stopButton;
        IQuaralinButtonElement _gotoFirstUnanswered;
        #endregion

        #region notes section v2
        /// <summary>
        /// Free-text notes for the question, bound to QuestionNotes rather than to
        /// CurrentInspection.
        /// </summary>
        IQuaralinMultiLineEditElement _notesEditor;
        #endregion

        #region list elements
        /// <summary>
        /// Question list control. It receives the whole CurrentInspection and reports a tapped
        /// question through QuestionSelectedCommand.
        /// </summary>
        IQuestionMenu _questionMenu;

        #endregion

        #region help section v2
        /// <summary>
        /// CreateForm gives this section a caption and adds no elements to it.
        /// </summary>
        IQuaralinSection _helpSection;
        IQuaralinSection _notesSection;
        IQuaralinSection _listSection;
        #endregion

        #region Tab
        /// <summary>
        /// One tab item per section, created in SetOptions. Each tab forwards its selection to a
        /// Show…Command on the view model.
        /// </summary>
        IQuaralinBottomTabBarItem _questionTabItem;
        IQuaralinBottomTabBarItem _helpTabItem;
        IQuaralinBottomTabBarItem _notesTabItem;
        IQuaralinBottomTabBarItem _listTabItem;
        IQuaralinBottomTabBarItem _summaryTabItem;
        #endregion

        /// <summary>
        /// Header status strip that shows the current question label, the progress text and the
        /// percent complete.
        /// </summary>
        IInspectionStatusSection _inspectionStatusSection;

        /// <summary>
        /// Builds nothing itself. Elements are created in SetOptions and CreateForm.
        /// </summary>
        public InspectionFormV2()
        {
        }


        #region Setup
        /// <summary>
        /// Configures the form chrome. Tabs, header buttons and the status header are created here,
        /// so CreateBindings can bind them.
        /// </summary>
        public override void SetOptions()
        {
            // Base options are applied first, so the settings below are made on top of them.
            base.SetOptions();
            
            // Tabs are added in the same order as the sections are later added to Root: question,
            // help, notes, list, summary.
            _questionTabItem = AddTabBarItem(LanguageResources.InspectionTabQuestion, "InspectionQuestion");
            _helpTabItem = AddTabBarItem(LanguageResources.InspectionTabHelp, "InspectionHelp");
            _notesTabItem = AddTabBarItem(LanguageResources.InspectionTabNotes, "InspectionNotes");
            _listTabItem = AddTabBarItem(LanguageResources.InspectionTabList, "InspectionList");
            _summaryTabItem = AddTabBarItem(LanguageResources.InspectionTabSummary, "InspectionSummary");

            // Image buttons are identified by image name strings. Stop is a text button on the
            // right, next to the forward arrow.
            _prevButton = AddLeftTopImageButton("BackArrowNew");
            _nextButton = AddRightTopImageButton("ForwardArrow");
            _stopHeaderButton = AddRightTopTextButton("Stop");

            // Resolved through the MvvmCross container by interface, then placed in the header
            // above the form body.
            _inspectionStatusSection = Mvx.Create<IInspectionStatusSection>();
            AddHeaderElement(_inspectionStatusSection);
            HasSyncStatus = true;
            HasTabBar = true;

        }

        public override void CreateForm()
        {
            // Replaces Root with a fresh root, so each call rebuilds the whole element tree.
            Root = ElementFactory.CreateRootElement();

            _questionSection = ElementFactory.CreateSection();
            // The question section starts without a top margin and with an opaque background.
            _questionSection.IsTopMarginVisible = false;
            _questionSection.IsBackgroundOpaque = true;

            _inspectionQuestion = Mvx.Create<IInspectionQuestion>();

            _questionMenu = Mvx.Create<IQuestionMenu>();

            //create questions element first then add to _questionSection
            _listQuestionType = ElementFactory.CreateMiniList<AnswerOption, AnswerOptionListRow>();
            // Captions are empty and hidden, so the question header control acts as the label for
            // these inputs.
            _valueEntryQuestionType = ElementFactory.CreateEntryElement(string.Empty);
            _valueEntryQuestionType.CaptionVisible = false;
            // Numeric keyboard with a Done key. Pressing Done runs ValueReturnKeyCommand through
            // the binding.
            _valueEntryQuestionType.KeyboardType = KeyboardTypes.Numeric;
            _valueEntryQuestionType.ReturnKeyType = ReturnKeyType.Done;
            _textEntryQuestiontype = ElementFactory.CreateMultiLineEditElement(string.Empty);
            _textEntryQuestiontype.CaptionVisible = false;
            _textEntryQuestiontype.ReturnKeyType = ReturnKeyType.Done;
            _okQuestionType = ElementFactory.CreateOnOffElement(LanguageResources.CommonOk);
            _datePickerQuestionType = ElementFactory.CreateDatePicker(LanguageResources.CommonDate);
            _datePickerQuestionType.CaptionVisible = false;
            _signatureQuestionType = ElementFactory.CreateSignatureElement(string.Empty);
            // The signature element is created with its separator turned off.
            _signatureQuestionType.AddSeperator = false;
            // The library and camera buttons share the AreSelectPhotoButtonsVisible flag. The
            // clear button has its own flag and command.
            _uploadPhotoButton = ElementFactory.CreateButtonElement(LanguageResources.InspectionsQstPixLibrary);
            _takePicturePhotoButton = ElementFactory.CreateButtonElement(LanguageResources.InspectionsQstPixCamera);
            _clearPhotoButton = ElementFactory.CreateButtonElement(LanguageResources.CommonClear);
            _pictureElement = ElementFactory.CreatePictureElement();
            _pictureElement.CaptionVisible = false;


            // Every answer input is added at once, in this order, under the question header. Only
            // visibility bindings decide which of them appear for a given question.
            _questionSection.AddControl(_inspectionQuestion);
            _questionSection.Add(_valueEntryQuestionType);
            _questionSection.Add(_listQuestionType);
            _questionSection.Add(_pictureElement);
            _questionSection.Add(_textEntryQuestiontype);
            _questionSection.Add(_okQuestionType);
            _questionSection.Add(_datePickerQuestionType);
            _questionSection.Add(_signatureQuestionType);
            _questionSection.Add(_uploadPhotoButton);
            _questionSection.Add(_takePicturePhotoButton);
            _questionSection.Add(_clearPhotoButton);

            _helpSection = ElementFactory.CreateSection(LanguageResources.InspectionTabHelp);

            _notesSection = ElementFactory.CreateSection(LanguageResources.InspectionTabNotes);
            // Notes editor with no caption. The section caption serves as its heading.
            _notesEditor = ElementFactory.CreateMultiLineEditElement();
            _notesEditor.CaptionVisible = false;
            _notesSection.Add(_notesEditor);

            // Empty caption. The question menu control fills the whole section.
            _listSection = ElementFactory.CreateSection(string.Empty);
            _listSection.AddControl(_questionMenu);

            // Horizontal, right-aligned string elements, presumably with the caption and value on
            // one row, and the count right-aligned.
            _totalQuestions = ElementFactory.CreateStringElement(LanguageResources.InspectionTotalQuestions);
            _totalQuestions.Orientation = OrientationTypes.Horizontal;
            _totalQuestions.Alignment = AlignmentTypes.Right;
            _answered = ElementFactory.CreateStringElement(LanguageResources.InspectionAnswered);
            _answered.Orientation = OrientationTypes.Horizontal;
            _answered.Alignment = AlignmentTypes.Right;
            _notAnswered = ElementFactory.CreateStringElement(LanguageResources.InspectionNotAnswered);
            _notAnswered.Orientation = OrientationTypes.Horizontal;
            _notAnswered.Alignment = AlignmentTypes.Right;
            _answeredOnServer = ElementFactory.CreateStringElement(LanguageResources.InspectionMustBeAnsweredOnWeb);
            _answeredOnServer.Orientation = OrientationTypes.Horizontal;
            _answeredOnServer.Alignment = AlignmentTypes.Right;
            _stopButton = ElementFactory.CreateButtonElement(LanguageResources.CommonStop);
            _gotoFirstUnanswered = ElementFactory.CreateButtonElement(LanguageResources.InspectionFirstNotAnswered);
            // The section is filled after its elements are created. The navigation button comes
            // before Stop.
            _summarySection = ElementFactory.CreateSection(LanguageResources.InspectionSummary);
            _summarySection.Add(_totalQuestions);
            _summarySection.Add(_answered);
            _summarySection.Add(_notAnswered);
            _summarySection.Add(_answeredOnServer);
            _summarySection.Add(_gotoFirstUnanswered);
            _summarySection.Add(_stopButton);

            // Sections go into Root in tab order. Section visibility bindings then pick which ones
            // show for the selected tab.
            Root.Add(_questionSection);
            Root.Add(_helpSection);
            Root.Add(_notesSection);
            Root.Add(_listSection);
            Root.Add(_summarySection);
        }

        /// <summary>
        /// Binds everything to InspectionViewModel. Display-only links are marked OneWay; the rest
        /// use the binding library's default mode. Many paths go through CurrentInspection, or
        /// CurrentInspection.CurrentQuestion, so the values shown follow whichever question is
        /// current.
        /// </summary>
        public override void CreateBindings()
        {
            // The title comes from InspectionName, not from GetFormTitle.
            CreateBinding(this).For(frm => frm.FormTitle).To<InspectionViewModel>(vm => vm.InspectionName).OneWay().Apply();

            CreateBinding(_prevButton).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.IsPrevVisible).Apply();
            CreateBinding(_nextButton).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.IsNextVisible).Apply();
            // The header Stop button has its own visibility flag. The summary Stop button has no
            // visibility binding.
            CreateBinding(_stopHeaderButton).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.StopButtonVisible).OneWay().Apply();


            CreateBinding(_prevButton).For(sl => sl.TapCommand).To<InspectionViewModel>(vm => vm.PrevQuestionCommand).OneWay().Apply();
            CreateBinding(_nextButton).For(sl => sl.TapCommand).To<InspectionViewModel>(vm => vm.NextQuestionCommand).OneWay().Apply();
            // Both Stop buttons run FinishCommand.
            CreateBinding(_stopHeaderButton).For(sl => sl.TapCommand).To<InspectionViewModel>(vm => vm.FinishCommand).OneWay().Apply();


            CreateBinding(_stopButton).For(sl => sl.TapCommand).To<InspectionViewModel>(vm => vm.FinishCommand).OneWay().Apply();

            // The menu receives the whole inspection, not just a question list.
            CreateBinding(_questionMenu).For(sl => sl.Inspection)
                                        .To<InspectionViewModel>(vm => vm.CurrentInspection)
                                        .OneWay().Apply();
            CreateBinding(_questionMenu).For(sl => sl.QuestionSelectedCommand)
                                        .To<InspectionViewModel>(vm => vm.QuestionSelectedCommand)
                                        .OneWay().Apply();

            // From here on, each answer input's visibility follows its own flag on
            // CurrentInspection.
            CreateBinding(_listQuestionType).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsListVisible).OneWay().Apply();
            CreateBinding(_signatureQuestionType).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsSignatureVisible).OneWay().Apply();

            // The library and camera buttons share one flag, so they always show or hide together.
            CreateBinding(_uploadPhotoButton).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.AreSelectPhotoButtonsVisible).OneWay().Apply();
            CreateBinding(_clearPhotoButton).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsPictureClearButtonVisible).OneWay().Apply();

            CreateBinding(_clearPhotoButton).For(sl => sl.TapCommand).To<InspectionViewModel>(vm => vm.ClearPictureCommand).OneWay().Apply();

            CreateBinding(_takePicturePhotoButton).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.AreSelectPhotoButtonsVisible).OneWay().Apply();
            CreateBinding(_pictureElement).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsPictureElementVisible).OneWay().Apply();

            // Nested path: a different current question swaps the photo shown.
            CreateBinding(_pictureElement).For(sl => sl.Photo).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestion.Photo).OneWay().Apply();


            CreateBinding(_textEntryQuestiontype).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsTextBoxVisible).Mode(MvxBindingMode.OneWay).Apply();
            // Focus is pushed one way from ShouldTextEntryFocus, so the view model can move focus
            // to the text entry.
            CreateBinding(_textEntryQuestiontype).For(sl => sl.IsFocus).To<InspectionViewModel>(vm => vm.ShouldTextEntryFocus).Mode(MvxBindingMode.OneWay).Apply();

            CreateBinding(_valueEntryQuestionType).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsNumberEntryVisible).Mode(MvxBindingMode.OneWay).Apply();
            CreateBinding(_valueEntryQuestionType).For(sl => sl.ReturnKeyCommand).To<InspectionViewModel>(vm => vm.ValueReturnKeyCommand).Mode(MvxBindingMode.OneWay).Apply();
            // Same target as the text entry's Value binding further down. Both inputs read and
            // write CurrentAnswerValue.
            CreateBinding(_valueEntryQuestionType).For(sl => sl.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerValue).Apply();
            CreateBinding(_valueEntryQuestionType).For(sl => sl.IsFocus).To<InspectionViewModel>(vm => vm.ShouldNumberEntryFocus).Mode(MvxBindingMode.OneWay).Apply();

            CreateBinding(_okQuestionType).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsCheckboxVisible).Mode(MvxBindingMode.OneWay).Apply();

            CreateBinding(_datePickerQuestionType).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.CurrentInspection.IsDatePickerVisible).Mode(MvxBindingMode.OneWay).Apply();

            // Two-way, so a drawn signature flows back to SignatureBytes. Clearing the pad also
            // runs SignatureClearedCommand.
            CreateBinding(_signatureQuestionType).For(sl => sl.Value).To<InspectionViewModel>(vm => vm.SignatureBytes).Mode(MvxBindingMode.TwoWay).Apply();
            CreateBinding(_signatureQuestionType).For(sl => sl.SignatureCleared).To<InspectionViewModel>(vm => vm.CurrentInspection.SignatureClearedCommand).Mode(MvxBindingMode.OneWay).Apply();

            CreateBinding(_uploadPhotoButton).For(sl => sl.TapCommand).To<InspectionViewModel>(vm => vm.SelectPhotoCommand).Mode(MvxBindingMode.OneWay).Apply();
            CreateBinding(_takePicturePhotoButton).For(sl => sl.TapCommand).To<InspectionViewModel>(vm => vm.TakePictureCommand).Mode(MvxBindingMode.OneWay).Apply();

            // A list answer can be chosen by tapping the row or its icon, and each route has its
            // own command.
            CreateBinding(_listQuestionType).For(sl => sl.ItemSelectedCommand).To<InspectionViewModel>(vm => vm.CurrentInspection.ListAnswerSelectedCommand).Mode(MvxBindingMode.OneWay).Apply();
            CreateBinding(_listQuestionType).For(sl => sl.ImageClickedCommand).To<InspectionViewModel>(vm => vm.CurrentInspection.ListAnswerSelectedCommandByIcon).Mode(MvxBindingMode.OneWay).Apply();

            CreateBinding(_textEntryQuestiontype).For(sl => sl.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerValue).Apply();
            CreateBinding(_okQuestionType).For(sl => sl.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerValueBool).Apply();
            // Each answer input binds to a typed property: text, bool or date.
            CreateBinding(_datePickerQuestionType).For(sl => sl.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerDateTime).Apply();

            // Supplies the answer rows for list questions. OneWay, so the list never writes back
            // to AvailableAnswers.
            CreateBinding(_listQuestionType).For(sl => sl.DataSource).To<InspectionViewModel>(vm => vm.CurrentInspection.AvailableAnswers).OneWay().Apply();

            // status section view
            CreateBinding(_inspectionStatusSection).For(sl => sl.IsVisible).To<InspectionViewModel>(vm => vm.IsStatusBarVisible).OneWay().Apply();
            // The question header shows text and N/A permission one way. The N/A state itself
            // (IsNAed) uses the default mode, and changes also run NAChangedCommand.
            CreateBinding(_inspectionQuestion).For(sl => sl.QuestionText).To<InspectionViewModel>(vm=>vm.CurrentInspection.CurrentQuestion.QuestionText).OneWay().Apply();
            CreateBinding(_inspectionQuestion).For(sl => sl.IsNA_able).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestion.AllowNA).OneWay().Apply();
            CreateBinding(_inspectionQuestion).For(sl => sl.IsNAed).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestionIsNA).Apply();
            CreateBinding(_inspectionQuestion).For(sl => sl.NAChangedCommand).To<InspectionViewModel>(vm => vm.NAChangedCommand).Apply();
            // Shows the required-notes warning for the current question.
            CreateBinding(_inspectionQuestion).For(sl => sl.ShowRequiredNotesWarning).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestion.ShowRequiredNotesWarning).OneWay().Apply();

            // SyncStatusElement comes from the base form. Its progress flag and "sync now" command
            // are bound here.
            CreateBinding(SyncStatusElement).For(c => c.SyncInProcess).To<InspectionViewModel>(vm => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand).To<InspectionViewModel>(vm => vm.SyncNowCommand).Apply();

            // One visibility flag per section on the view model.
            CreateBinding(_questionSection).For(c => c.IsVisible).To<InspectionViewModel>(vm => vm.QuestionSectionVisible).Apply();

            CreateBinding(_helpSection).For(c => c.IsVisible).To<InspectionViewModel>(vm => vm.HelpSectionVisible).Apply();

            CreateBinding(_notesSection).For(c => c.IsVisible).To<InspectionViewModel>(vm => vm.NotesSectionVisible).Apply();

            CreateBinding(_listSection).For(c => c.IsVisible).To<InspectionViewModel>(vm => vm.ListSectionVisible).Apply();

            CreateBinding(_summarySection).For(c => c.IsVisible).To<InspectionViewModel>(vm => vm.SummarySectionVisible).Apply();

            // Feeds the header status strip: question label, progress text and percent complete,
            // all one way.
            CreateBinding(_inspectionStatusSection).For(sl => sl.CurrentQuestionDisplay).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestionDisplay).OneWay().Apply();
            CreateBinding(_inspectionStatusSection).For(sl => sl.ProgressDisplay).To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentProgressDisplay).OneWay().Apply();
            CreateBinding(_inspectionStatusSection).For(sl => sl.PercentComplete).To<InspectionViewModel>(vm => vm.CurrentInspection.PercentComplete).OneWay().Apply();
            // tabs
            CreateBinding(_helpTabItem).For(c => c.Enabled).To<InspectionViewModel>(vm => vm.HelpTabEnabled).Apply();
            CreateBinding(_notesTabItem).For(c => c.Enabled).To<InspectionViewModel>(vm => vm.NotesTabEnabled).Apply();
            CreateBinding(_notesEditor).For(c => c.Value).To<InspectionViewModel>(vm => vm.QuestionNotes).Apply();
            // Each tab's selection runs a view model command.
            CreateBinding(_questionTabItem).For(c => c.TabSelectedCommand).To<InspectionViewModel>(vm => vm.ShowQuestionTabCommand).Apply();
            CreateBinding(_helpTabItem).For(c => c.TabSelectedCommand).To<InspectionViewModel>(vm => vm.ShowHelpCommand).Apply();
            CreateBinding(_notesTabItem).For(c => c.TabSelectedCommand).To<InspectionViewModel>(vm => vm.ShowNotesTabCommand).Apply();
            CreateBinding(_listTabItem).For(c => c.TabSelectedCommand).To<InspectionViewModel>(vm => vm.ShowListTabCommand).Apply();
            CreateBinding(_summaryTabItem).For(c => c.TabSelectedCommand).To<InspectionViewModel>(vm => vm.ShowSummaryTabCommand).Apply();

            // summary section

            CreateBinding(_totalQuestions).For(c => c.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.TotalQuestions).Apply();
            CreateBinding(_answered).For(c => c.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.AnsweredQuestionCount).Apply();
            CreateBinding(_notAnswered).For(c => c.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.UnansweredQuestionCount).Apply();
            CreateBinding(_answeredOnServer).For(c => c.Value).To<InspectionViewModel>(vm => vm.CurrentInspection.AnsweredOnServerCount).Apply();
            // Runs GoToFirstUnansweredCommand.
            CreateBinding(_gotoFirstUnanswered).For(c => c.TapCommand).To<InspectionViewModel>(vm => vm.GoToFirstUnansweredCommand).Apply();

            // Keeps the form's selected tab and the view model's SelectedTabIndex linked in the
            // default binding mode.
            CreateBinding(this).For(frm => frm.SelectedTabIndex).To<InspectionViewModel>(vm => vm.SelectedTabIndex).Apply();

        }
        #endregion

        /// <summary>
        /// Returns an empty string. The visible title is set by the FormTitle binding instead.
        /// </summary>
        public override string GetFormTitle()
        {
            return string.Empty;
        }
    }
}
