/*
 * Models one inspection run as a bindable object, kept as a header history record plus ordered
 * sections of questions. The static factories either create a new history record (Create,
 * CreateOnDemand, CreateForWorkOrder) or load an existing one (LoadIHMAsync). Each then builds the
 * sections and moves to the first unanswered question. After that, the UI reads the Current* and
 * Is*Visible properties, all of which resolve through the current section/question index. Answer
 * setters and list selections save the question and advance through NextQuestion. Exit sets the
 * final status, records work order activity and audit data, and saves the header.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using ZenleLin;
using ZenleLin.Core.Elements;
using static ZenleLin.Core.DeviceServices.Services;

using EvteDex.WorkRequest.Resources;
using ZenleLin.Core.Database;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Work;

namespace EvteDex.WorkRequest.Models.Inspections
{
	public class Inspection : INotifyPropertyChanged
    {
		private string _name;
		private Guid? _wom_u_row_id;
		private DateTime? _inspectionStartTimeStamp;
		/// <summary>
		/// Section index and zero-based question position of the question on screen; it is null
		/// until a factory calls GoToFirstUnansweredQuestion, and every Current* property
		/// dereferences it.
		/// </summary>
		private InspectionIndexPath _currentQuestionIndex;
		/// <summary>
		/// History header row for this run, created or loaded by the factories; Save and Exit write
		/// its status, dates and activity seconds.
		/// </summary>
		private InspectionHistoryMaster _ihm;
		private List<Section> _sections;
		private bool _isPictureElementVisible;		//FLAG TO SHOW THE CAMERA VIEW
		private bool _fromRounds;					//FLAG TO SET IF INSPECTION WAS PERFORMED FROM ROUNDS

        /// <summary>
        /// Does no setup, so an instance is only usable once a factory has filled _ihm, _sections
        /// and the current index.
        /// </summary>
        public Inspection ()
        {
        }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName makes a call from inside a property setter raise the event for that
		/// property without passing a name.
		/// </summary>
		public void RaisePropertyChanged ([CallerMemberName]string propertyName = null)
		{
			if (PropertyChanged != null) {
				PropertyChanged (this, new PropertyChangedEventArgs(propertyName));
			}
		}

	    /// <summary>
	    /// Walks the lambda body to the member it reads, for example () =&gt; Name yields "Name";
	    /// anything other than a property access throws ArgumentException.
	    /// </summary>
	    protected static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
	    {
	        var lambda = propertyExpression as LambdaExpression;
	        if (lambda == null)
	            throw new ArgumentNullException("propertyExpression");

	        var memberExpression = lambda.Body as MemberExpression;
	        if (memberExpression == null)
	            throw new ArgumentException("Invalid argument", "propertyExpression");

	        var propertyInfo = memberExpression.Member as PropertyInfo;
	        if (propertyInfo == null)
	            throw new ArgumentException("Argument is not a property", "propertyExpression");

	        return propertyInfo.Name;
	    }

        /// <summary>
        /// Compares with the default equality comparer and raises PropertyChanged for the given
        /// name only when the values differ, returning whether they did.
        /// </summary>
        protected bool Set<T>(string propertyName, ref T field, T newValue = default(T), bool broadcast = false)
        {
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }

            RaisePropertyChanged(propertyName);
            return true;
        }
	    /// <summary>
	    /// Stores the new value and notifies only when it differs from the field, so setting the
	    /// same value twice raises no event; the return value tells the caller whether a change
	    /// happened.
	    /// </summary>
	    protected bool Set<T>(ref T field, T newValue = default(T), bool broadcast = false, [CallerMemberName] string propertyName = null)
	    {
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
				return false;
			}
			field = newValue;
			RaisePropertyChanged ( propertyName );
			return true;
		}
		/// <summary>
		/// Copies the handler to a local first so the null check and the call see the same delegate
		/// even if a subscriber detaches between them.
		/// </summary>
		protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(property.Name));
			}
		}

		/// <summary>
		/// Order matters: the history record must exist before sections are built, because each
		/// Section.Create receives _ihm, and the index can only be placed once _sections is
		/// complete.
		/// </summary>
		async private Task InitializeNewInspection(InspectionHistoryMaster.InspectionTypes inspectionType, Guid inm_u_row_id,
			Guid? parent_u_row_id, Guid? asm_u_rowid, IDBAsyncConnection cn) {

			IList<InspectionSection> sectionRows = await Repo.Inspections.GetInspectionSections (inm_u_row_id, cn: cn);

			_ihm = await Repo.Inspections.CreateInspectionHistory (inm_u_row_id, inspectionType, parent_u_row_id, asm_u_rowid, cn);
			_name = await Repo.Inspections.GetInspectionName (inm_u_row_id, cn);

			_sections = new List<Section> ();
			int sectionCounter = 0;
			foreach (var sectionRow in sectionRows) {
				// The running counter is both the section's position and the list index, so the
				// back-reference to this inspection is set on the section just added.
				_sections.Add (await Section.Create (sectionRow, _ihm, sectionCounter, cn));
				_sections [sectionCounter].Inspection = this;
				sectionCounter++;
			}
			GoToFirstUnansweredQuestion ();
		}
		
	    /// <summary>
	    /// A null connection falls back to the shared Db.Connection; the same connection is then
	    /// used for every repository call during initialization.
	    /// </summary>
	    async public static Task<Inspection> Create (InspectionHistoryMaster.InspectionTypes inspectionType, Guid inm_u_row_id,
	        Guid? parent_u_row_id, Guid? asm_u_row_id, IDBAsyncConnection cn = null) {
			if ( cn == null )
			{
				cn = Db.Connection;
			}

	        var _inspection = new Inspection ();
			await _inspection.InitializeNewInspection (inspectionType, inm_u_row_id, parent_u_row_id, asm_u_row_id, cn);									
	        return _inspection;
	    }
		
		/// <summary>
		/// Creates an inspection based on an existing one from the DB (or the outbox of a session)
		/// Currently all inspections must have a work order.  INM_U_ROW_ID needs to change to
		/// prepopulate logic.
		/// </summary>
		/// <returns>The on demand.</returns>
		/// <param name="inm_u_row_id">Inm u row identifier.</param>
		async public static Task<Inspection> CreateOnDemand(Guid inm_u_row_id) {
			// Always uses the WorkOrder inspection type with no parent or asset id.
			return await Inspection.Create (InspectionHistoryMaster.InspectionTypes.WorkOrder, inm_u_row_id, null, null, Db.Connection);
		}
		
		
		/// <summary>
		/// Creates an inspection for each work order in the outbox.
		/// </summary>
		/// <returns>The for work order.</returns>
		/// <param name="wom_u_row_id">Wo m u row identifier.</param>
		/// <param name="asm_u_row_id">Asm u row identifier.</param>
		/// <param name="cn">Cn.</param>
		async static public Task<List<Inspection>> CreateForWorkOrder(Guid wom_u_row_id, Guid? asm_u_row_id, IDBAsyncConnection cn = null) {
			// Builds one inspection per work order detail row, each linked to its row through
			// parent_u_row_id, so the result is empty when the lookup returns no rows.
			List<Inspection> _list = new List<Inspection> ();
			if ( cn == null ) {
				cn = Db.Connection;
			}
			var workOrders = await Repo.Work.GetWorkOrderDetailWithInspectionCount (wom_u_row_id);	// Find the INP_Code
			foreach (var wo  in workOrders) {											// Create an inspection 
				// Both ids arrive as strings and go through Guid.Parse, which throws
				// FormatException on text that is not a GUID.
				var insp = await Create (InspectionHistoryMaster.InspectionTypes.WorkOrder,				// for each work order
					Guid.Parse (wo.wod_u_inm_u_row_id), parent_u_row_id: Guid.Parse (wo.wod_u_row_id), asm_u_row_id: asm_u_row_id, cn: cn);
				_list.Add (insp);
			}
			return _list;
		}
	
		public bool HasNextQuestion {
			get
			{
				return true;
			}
		}

		public bool HasPrevQuestion {
			get
			{
				// False only at section 0, question 0, which is the one position where
				// NavigatePrevQuestion throws.
				return (_currentQuestionIndex.Section > 0 || _currentQuestionIndex.Question > 0);
			}
		}
			
		public bool HasHelp {
			get {
				return CurrentQuestion.HasHelp;
			}
		}

		public bool HasNotes {
			get {
				return CurrentQuestion.HasNotes;
			}
		}
		
		private void ShowQuestionDetails (bool beforeRendering) {
		}
        
        
		/// <summary>
		/// Checks to see if any notes are required and adds an empty note if not.  If notes are required
		/// prompts with a popup window, sends if complete, and then moves to the next question.
		/// </summary>
        async public void CaptureRequiredNotes()
		{			
			// When the popup returns null or empty text, nothing is saved and the current question
			// stays put, so the user remains on it until notes are supplied.
			string notes = await PopupDialog.GetNotesAsync( 
				EvteDex.WorkRequest.Resources.LanguageResources.InspectionsNotesRequired,
				string.Empty, CurrentQuestion.Notes);
			if (!string.IsNullOrEmpty(notes))
			{
				CurrentQuestion.Notes = notes;
				await CurrentQuestion.Save();
				NavigateNextQuestion();
			}
		}

        /// <summary>
        /// Loops so that disabled questions are skipped: each pass moves one step and repeats while
        /// the new current question is disabled.
        /// </summary>
        async private void NavigateNextQuestion()
        {
            bool getNextQuestionAgain = true;		// This assumes that no all disabled sections exist.

            while (getNextQuestionAgain)
            {
                getNextQuestionAgain = false;

                // True only on the last question of the last section; the inspection then ends
                // immediately when started from rounds with nothing unanswered, and otherwise
                // raises GotoTab with 4 as its argument.
                if (_currentQuestionIndex.Question + 1 == CurrentSection.Questions.Count
                    && _currentQuestionIndex.Section + 1 == Sections.Count)
                {
					FinalizeQuestionChanged();

					if (_fromRounds && (UnansweredQuestionCount == 0)) {
						await Exit ();
					} else {
						GotoTab (0, 4);
					}
                }
                else
                {
                    // Example: with 3 questions in section 0, index (1,0) goes to (2,0), while
                    // (2,0) wraps to question 0 of section 1.
                    if (_currentQuestionIndex.Question < CurrentSection.Questions.Count - 1)
                        _currentQuestionIndex = InspectionIndexPath.FromRowSection(_currentQuestionIndex.Question + 1, _currentQuestionIndex.Section);
                    else if (_currentQuestionIndex.Section < Sections.Count)
                        _currentQuestionIndex = InspectionIndexPath.FromRowSection(0, _currentQuestionIndex.Section + 1);
                    else
                        throw new InvalidOperationException("Attempt to move past end of questions.");
                    if (CurrentQuestion.IsDisabled)
                        getNextQuestionAgain = true;
                    else
					{
						FinalizeQuestionChanged();
					}
                }
            } // while (getNextQuestionAgain)
        }

        /// <summary>
        /// Mirror of NavigateNextQuestion: steps back one question, crossing to the last question
        /// of the previous section when at question 0, and repeats while the landing question is
        /// disabled.
        /// </summary>
        private void NavigatePrevQuestion()
        {
            bool getPrevQuestionAgain = true;		// This assumes that no all disabled sections exist.

            while (getPrevQuestionAgain)
            {
                getPrevQuestionAgain = false;

                if (_currentQuestionIndex.Question == 0)
                {
                    if (_currentQuestionIndex.Section == 0)
                        throw new InvalidOperationException("Attempt to move past first question in inspection.");
                    // Example: from (0,2), where section 1 has 4 questions, the index becomes
                    // (3,1).
                    _currentQuestionIndex = InspectionIndexPath.FromRowSection(Sections[_currentQuestionIndex.Section - 1].Questions.Count - 1, _currentQuestionIndex.Section - 1);
                    if (CurrentQuestion.IsDisabled)
                        getPrevQuestionAgain = true;
					else
					{
						FinalizeQuestionChanged();
					}
                }
                else
                {
                    _currentQuestionIndex = InspectionIndexPath.FromRowSection(_currentQuestionIndex.Question - 1, _currentQuestionIndex.Section);
                    if (CurrentQuestion.IsDisabled)
                        getPrevQuestionAgain = true;
                    else
					{
						FinalizeQuestionChanged();
					}
                } // if (currentIndex.Row == 0)
            } // while (getPrevQuestionAgain)
        }

		/// <summary>
		/// Notifies bindings of the new current question and the progress figure, then raises
		/// QuestionChanged for subscribers that redraw per question.
		/// </summary>
		private void FinalizeQuestionChanged()
		{
			RaisePropertyChanged(() => CurrentQuestion);
			RaisePropertyChanged(() => PercentComplete);
			if (QuestionChanged != null)
			{
				QuestionChanged(this, null);
			}
		}

		/// <summary>
		/// Lets event-style callers such as property setters start a move without awaiting it; the
		/// setter returns before the save and navigation finish.
		/// </summary>
		async public void NextQuestion()
        {
            await NextQuestionAsync();
        }
        
        
		/// <summary>
		/// Moves to the next question.  Any save failures throw an exception.
		/// </summary>
		async public Task NextQuestionAsync()
		{
			// The save result decides the flow: true moves on, possibly through the notes prompt
			// first, while false stays and refreshes CurrentAnswerValue so the view shows the
			// stored answer again.
			bool propertyChanged = await CurrentQuestion.Save();

			if (propertyChanged)
			{
				// A question that requires notes or needs parts cannot be left without notes; an
				// empty Notes value routes through the popup, which moves on only after notes are
				// entered.
				if (CurrentQuestion.AreNotesRequired || CurrentQuestion.IsPartsNeeded)
				{
					if (string.IsNullOrEmpty(CurrentQuestion.Notes))
					{
						CaptureRequiredNotes();					
					}
					else
					{
						NavigateNextQuestion();
					}
				}
				else
				{
					NavigateNextQuestion();
				}
			}
			else
			{
				RaisePropertyChanged(nameof(CurrentAnswerValue));
			}
		}
	        
        
		/// <summary>
		/// Moves to the prev question.  Any save failures throw an exception.
		/// </summary>
		async public Task PrevQuestion()
        {
            // Same save gate as NextQuestionAsync but without the notes check, so going back never
            // prompts for notes.
            bool propertyChanged = await CurrentQuestion.Save();
            if (propertyChanged)
            {
                NavigatePrevQuestion();
            }
            else
            {
                RaisePropertyChanged(nameof(CurrentAnswerValue));
            }
        }

		/// <summary>
		/// Scans sections and questions in order and stops at the first NotAnswered one; when every
		/// question has some other status, the index falls back to (0,0) without raising change
		/// events.
		/// </summary>
		private void GoToFirstUnansweredQuestion()
        {
            foreach (Section section in _sections)
            {
                foreach (Question question in section.Questions)
                {
                    if (question.AnswerStatus == Question.AnswerStatusTypes.NotAnswered)
                    {
                        SetCurrentQuestion(question);
                        ShowQuestionDetails(false);
                        return;
                    }
                }
            }
            _currentQuestionIndex = new InspectionIndexPath() { Question = 0, Section = 0 };
            ShowQuestionDetails(false);
        }

		public event EventHandler<int> GotoTab;
		
        public event EventHandler QuestionChanged;

        public event EventHandler InspectionCompleted;

        public void SetCurrentQuestion(Question question) {
			// QuestionNumber is one-based and becomes a zero-based position, while SectionNumber
			// is used as the section index unchanged; for example, question 3 of section 1 maps to
			// (2,1).
			InspectionIndexPath indexQuestion = InspectionIndexPath.FromRowSection (question.QuestionNumber - 1, question.Section.SectionNumber);

			// Selecting the question already shown is ignored, so no change events fire for it.
			if (_currentQuestionIndex == null || 
				_currentQuestionIndex.Question != indexQuestion.Question || 
				_currentQuestionIndex.Section != indexQuestion.Section) {
				_currentQuestionIndex = indexQuestion;
				RaisePropertyChanged (() => CurrentQuestion);
                ShowQuestionDetails(false);

                FinalizeQuestionChanged();
			}
		}
		
        public Section CurrentSection {
            get
            {
                return _sections [_currentQuestionIndex.Section];
            }
        }

        public int TotalQuestions
        {
            get
            {
                // Sums question counts across sections, disabled ones included, and feeds both
                // progress displays.
                int result = 0;
                foreach (Section section in Sections)
                {
                    result += section.Questions.Count;
                }
                return result;
            }
        }

		public Guid? WOM_U_ROW_ID {
			get {
				return _wom_u_row_id;
			}
			set {
				_wom_u_row_id = value;
			}
		}

		public DateTime? InspectionStartTimeStamp {
			get {
				return _inspectionStartTimeStamp;
			}
			set {
				_inspectionStartTimeStamp = value;
			}
		}
		
        public string CurrentProgressDisplay
        {
            get {
                // Example: 10 questions with 3 unanswered gives "7 - 10".
                return string.Format("{0} - {1}", TotalQuestions - UnansweredQuestionCount, TotalQuestions);
            }
        }

        public string CurrentQuestionDisplay
        {
            get
            {
                // With several sections both positions are shown one-based, so index (1,2)
                // displays "2 - 3"; with one section only the question number, here "3", is shown.
                if (Sections.Count > 1)
                {
                    return string.Format("{0} - {1}", _currentQuestionIndex.Section + 1, _currentQuestionIndex.Question + 1);
                }
                return string.Format("{0}", _currentQuestionIndex.Question + 1);
            }
        }

        public double PercentComplete {
            get{
                // Same counts as CurrentProgressDisplay scaled to 0 to 100, for example 7 of 10
                // answered gives 70.0.
                return (double)(TotalQuestions - UnansweredQuestionCount) / (double)(TotalQuestions) * 100;
            }
        }
		
		public InspectionHistoryMaster ihm {
		    get {
		        return _ihm;
		    }
		}

		public string Name {
			get {
				return _name;
			} 
		}
		
		public List<Section> Sections {
			get {
				return _sections;
			}
		}
		
		public Question CurrentQuestion {
			get {
				// Indexes through CurrentQuestionIndex, so it throws when no section or question
				// exists at that position, for example in an inspection without sections.
				return Sections [CurrentQuestionIndex.Section].Questions [CurrentQuestionIndex.Question];
			}
		}

		public string CurrentQuestionNotes {
			get {
				return CurrentQuestion.Notes;
			}
			set {
				CurrentQuestion.Notes = value;
				// Notifies HasNotes rather than this property, because the value read from the
				// question changes whether notes exist.
				RaisePropertyChanged (() => HasNotes);
			}
		}


        public string CurrentAnswerValue
        {
            get
            {
                return CurrentQuestion.AnswerText;
            }
            set
            {
                // Only free-entry question types accept the text; for any other type the
                // assignment is silently dropped.
                if (CurrentQuestion.QuestionType == Question.QuestionTypes.Range
                    || CurrentQuestion.QuestionType == Question.QuestionTypes.Number
                    || CurrentQuestion.QuestionType == Question.QuestionTypes.Text)
                {
                    CurrentQuestion.AnswerText = value;
                }
            }
        }

        public DateTime? CurrentAnswerDateTime {
            get {
                // Returns a date only for Date questions whose stored text parses; empty or
                // unparseable text yields null.
                if (!string.IsNullOrEmpty(CurrentQuestion.AnswerText) && CurrentQuestion.QuestionType == Question.QuestionTypes.Date) {
                    DateTime tempDateTime;
                    if (DateTime.TryParse(CurrentQuestion.AnswerText, out tempDateTime))
                        return tempDateTime;
                }
                return null;
            }
            set {
                if (CurrentQuestion.QuestionType == Question.QuestionTypes.Date)
                {
                    if (value != null)
                    {
                        // The date is stored with its default ToString format, which TryParse in
                        // the getter reads back, and choosing a date advances to the next
                        // question.
                        CurrentQuestion.AnswerText = value.Value.ToString();

                        RaisePropertyChanged(() => CurrentQuestionIsNA);
						NextQuestion();
                    }
                    else
                    {
                        // Clearing the date empties the answer text but does not move away from
                        // the question.
                        CurrentQuestion.AnswerText = null;
                    }
                }
            }
        }

        public bool CurrentQuestionIsNA {
            get {
                return CurrentQuestion.IsNAed;
            }
            set {
                // Only a change from not-NA to NA marks the question and advances; every other
                // assignment, including true when it is already NA, sets the flag to false.
                if (!CurrentQuestion.IsNAed && value)
                {
                    CurrentQuestion.IsNAed = true;
					NextQuestion();
                }
                else
                {
                    CurrentQuestion.IsNAed = false;
                }
            }

        }
		
		public bool? CurrentAnswerValueBool
		{
			get
			{
				// A File question reads as checked once its answer is on the server; an OK
				// question reads true only when its text is exactly "OK", and in all other cases
				// the result is null.
				if ( CurrentQuestion.QuestionType == Question.QuestionTypes.File 
				    && CurrentQuestion.AnswerStatus == Question.AnswerStatusTypes.AnswerOnServer ) {
					return true;
				}
				if ( !string.IsNullOrEmpty(CurrentQuestion.AnswerText) 
				    && CurrentQuestion.QuestionType == Question.QuestionTypes.OK ) {
					return Convert.ToBoolean(CurrentQuestion.AnswerText == "OK");
				}
				return null;
			}
			set
			{				
				if ( CurrentQuestion.QuestionType == Question.QuestionTypes.File 
				    || CurrentQuestion.QuestionType == Question.QuestionTypes.OK )
				{
					// True marks a File question as on the server or writes "OK" for an OK
					// question and then advances; false or null resets the status to NotAnswered
					// and leaves the answer text as it is.
					if ( value != null ) {
						if ( value == true )
						{
							if (CurrentQuestion.QuestionType == Question.QuestionTypes.File) {
								CurrentQuestion.AnswerStatus = Question.AnswerStatusTypes.AnswerOnServer;
							}
							else {
								CurrentQuestion.AnswerText = "OK";
							}
							NextQuestion();	// Now automatically goes to the next question if a selection is made
						} else {
							CurrentQuestion.AnswerStatus = Question.AnswerStatusTypes.NotAnswered;
						}
					}
					else {
						CurrentQuestion.AnswerStatus = Question.AnswerStatusTypes.NotAnswered;
					}
				}
			}
		}

		public void SignatureCleared() {
		}
		
		public void ListAnswerSelected(AnswerOption selectedAnswer)
		{
			if (CurrentQuestion.QuestionType == Question.QuestionTypes.Multiple 
				    || CurrentQuestion.QuestionType == Question.QuestionTypes.Single
			        || CurrentQuestion.QuestionType == Question.QuestionTypes.TrueFalse
			        || CurrentQuestion.QuestionType == Question.QuestionTypes.YesNo)
			{
				CurrentQuestion.SetSelectedAnswer(selectedAnswer);
				// Multiple-choice questions stay on screen so more options can be picked, while
				// the single-pick types advance after one selection.
				if (CurrentQuestion.QuestionType != Question.QuestionTypes.Multiple)
				{
					NextQuestion();
				}
			}
		}
		
		public IMvxCommand ListAnswerSelectedCommand
		{
			get {
				// Each read of the property builds a new command instance that forwards the tapped
				// option to ListAnswerSelected.
				return new MvxCommand<AnswerOption>((AnswerOption selectedAnswer) => {
					                                    ListAnswerSelected(selectedAnswer);
				                                    });												    
			}
		}
		
		public IMvxCommand ListAnswerSelectedCommandByIcon
		{
			get {
				// Same as ListAnswerSelectedCommand but unwraps the option from the click info
				// raised by an icon tap.
				return new MvxCommand<ClickInfo<AnswerOption>>((ClickInfo<AnswerOption> clickInfo) => {
					                                    ListAnswerSelected(clickInfo.SelectedItem);
				                                    });												    
			}
		}
								
		public IMvxCommand SignatureClearedCommand { 
			get {
				return new MvxCommand(() => SignatureCleared());
			}
		}
		 
        public InspectionIndexPath CurrentQuestionIndex
        {
            get
            {
                return _currentQuestionIndex;
            }
        }
		
		/// <summary>
		/// Returns the available answers when we use a select layout.
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<AnswerOption> AvailableAnswers {
			get {
				return CurrentQuestion.Answers;
			}
		}

		public event EventHandler<string> ShowBusyCursor;
		
		public bool IsListVisible
		{
			get {
				// The list layout is used for the four question types that ListAnswerSelected
				// accepts.
				return (CurrentQuestion.QuestionType == Question.QuestionTypes.Multiple 
				    || CurrentQuestion.QuestionType == Question.QuestionTypes.Single
			        || CurrentQuestion.QuestionType == Question.QuestionTypes.YesNo
			        || CurrentQuestion.QuestionType == Question.QuestionTypes.TrueFalse);
			}
		}
		
		public bool IsCheckboxVisible
		{
			get {
				return (CurrentQuestion.QuestionType == Question.QuestionTypes.OK 
				    || CurrentQuestion.QuestionType == Question.QuestionTypes.File);
			}
		}
			
		public bool IsNumberEntryVisible {
			get {
				return (CurrentQuestion.QuestionType == Question.QuestionTypes.Range 
				    || CurrentQuestion.QuestionType == Question.QuestionTypes.Number);
			}
		}
		
		public bool IsTextBoxVisible {
			get {
				return CurrentQuestion.QuestionType == Question.QuestionTypes.Text;
			}
		}
		
		public bool IsSignatureVisible {
			get {
				return CurrentQuestion.QuestionType == Question.QuestionTypes.Signature;
			}
		}
		
		public bool AreSelectPhotoButtonsVisible {
			get { 
				return CurrentQuestion.QuestionType == Question.QuestionTypes.Photo;
			}
		}
		
		public bool IsPictureClearButtonVisible {
			get { 
				return (CurrentQuestion.QuestionType == Question.QuestionTypes.Photo && 
					CurrentQuestion.AnswerStatus == Question.AnswerStatusTypes.Answered);
			}
		}
		
		public bool IsPictureElementVisible {
			get { 
				// The stored flag only shows the camera view while the current question is a Photo
				// type, so moving to another type hides it without changing the flag.
				return (_isPictureElementVisible && 
					CurrentQuestion.QuestionType == Question.QuestionTypes.Photo);
			}
			set {
				// The clear button depends on the same state, so its binding is notified too, even
				// when Set reports no change.
				Set(ref _isPictureElementVisible, value, false, "IsPictureElementVisible");
				RaisePropertyChanged(() => IsPictureClearButtonVisible);
			}
		}

		public bool IsDatePickerVisible {
			get { 
				return CurrentQuestion.QuestionType == Question.QuestionTypes.Date;
			}
		}

		public bool IsMessageVisible {
			get { 
				return CurrentQuestion.QuestionType == Question.QuestionTypes.File;
			}

		}

		public event EventHandler HideBusyCursor;

		public int UnansweredQuestionCount {
			get {
				int result = 0;
				foreach (Section section in Sections) {
					// Each section reports its own unanswered count; the sum drives progress,
					// completion status and the rounds auto-exit.
					result += section.UnansweredCount;
				}
				return result;
			}
		}
		
		//
		// For reporting the results of an inspection.
		// Counts answers that both the answer and 
		// attachments are on the server.
		//
		public int AnsweredOnServerCount {
			get {
				int result = 0;
				foreach (Section section in Sections) {
					result += section.AnsweredOnServerCount;
				}
				return result;
			}
		}
		
		public int AnsweredQuestionCount {
			get {
				int result = 0;
				foreach (Section section in Sections) {
					result += section.AnsweredCount;
				}
				return result;
			}
		}

        public InspectionHistoryMaster.InspectionStatusTypes InspectionStatus
        {
            get
            {
                // Only the status code "C" maps to Complete; any other code, including null, reads
                // as Incomplete.
                return (_ihm.ihm_c_inspection_status == "C") ?
                    InspectionHistoryMaster.InspectionStatusTypes.Complete : InspectionHistoryMaster.InspectionStatusTypes.Incomplete;
            }

            set
            {
                switch (value)
                {
                    case InspectionHistoryMaster.InspectionStatusTypes.Incomplete:
                        // Writes only on a real change, so setting Complete again keeps the first
                        // end date, and returning to Incomplete clears it.
                        if (_ihm.ihm_c_inspection_status != "I")
                        {
                            _ihm.ihm_c_inspection_status = "I";
                             _ihm.ihm_d_end_date = null;
                        }
					break;
                    case InspectionHistoryMaster.InspectionStatusTypes.Complete:
                        if (_ihm.ihm_c_inspection_status != "C")
                        {
                            _ihm.ihm_c_inspection_status = "C";
                            _ihm.ihm_d_end_date = DateTime.Now;
                        }
					break;
                }
            }
        }

		public bool FromRounds {
			get{ return _fromRounds; }
			set{ _fromRounds = value; }
		}

		async public Task Exit()
        {
			// Status is set first because the Save call near the end persists it on the header.
			InspectionStatus = (UnansweredQuestionCount == 0) ? 
				InspectionHistoryMaster.InspectionStatusTypes.Complete : 
				InspectionHistoryMaster.InspectionStatusTypes.Incomplete;

			// Work order activity is written only for runs not started from rounds that carry a
			// work order id, and it reads InspectionStartTimeStamp.Value, which throws if the
			// start time is unset.
			if ( !_fromRounds && WOM_U_ROW_ID.HasValue ) {
				if ( InspectionStatus == InspectionHistoryMaster.InspectionStatusTypes.Complete ) {
					await Repo.Work.AddWOAAsync ( 
						this.WOM_U_ROW_ID.Value, 
						"IC", 
						"Inspection Complete", 
						this.InspectionStartTimeStamp.Value, 
						DateTime.Now);					
				} else {
					await Repo.Work.AddWOAAsync ( 
						this.WOM_U_ROW_ID.Value, 
						"II", 
						"Inspection In Progress", 
						this.InspectionStartTimeStamp.Value, 
						DateTime.Now);					
				}
				// A third activity entry is added after the complete or in-progress one, using the
				// same start and end times.
				await Repo.Work.AddWOAAsync(this.WOM_U_ROW_ID.Value, "IT", this.InspectionStartTimeStamp.Value, DateTime.Now);
			}

			if ( this.InspectionStartTimeStamp.HasValue ) {
				// Adds this session's elapsed time to the running total, so repeated exits
				// accumulate; for example, a start 90 seconds ago adds 90.
				_ihm.ihm_i_activity_seconds_calculated += (int) (DateTime.Now - this.InspectionStartTimeStamp.Value).TotalSeconds;
			}
			string description = $"Completed {(TotalQuestions - UnansweredQuestionCount)} of {TotalQuestions} questions.";
			// The audit session is closed as finished only when no questions remain unanswered,
			// with the answered count in the description.
			await Repo.AuditTrail.FinishSessionAsync ( _ihm.ihm_u_row_id, (UnansweredQuestionCount == 0), description);
			await this.Save ();
			// Raised only after the header has been saved, so handlers see the persisted state.
			if (InspectionCompleted != null) {
				InspectionCompleted (this, null);
			}
		}
		
		async public Task Save(IDBAsyncConnection cn = null)
		{
			if ( cn == null ) {
				cn = Db.Connection;
			}
			// Stamps the current user and time before writing, then updates the local row and
			// queues the same record in the outbox with autoPost set.
			_ihm.ihm_c_last_mod_user = ZenleLin.Core.Models.AppContext.Current.User.UserName;
			_ihm.ihm_d_last_mod_date = DateTime.Now;
			int dbResults = await cn.UpdateAsync ( _ihm );
			await Repo.Outbox.AddForUpdate<InspectionHistoryMaster>( 0,
				this._ihm, autoPost: true);
		}

		async private Task LoadExisting (Guid ihm_u_row_id, IDBAsyncConnection cn = null) {
			if ( cn == null ) {
				cn = Db.Connection;
			}

			// A missing history row stops the load with a user-facing exception instead of leaving
			// a half-built inspection.
			_ihm = await Repo.Inspections.GetInspectionHistoryMasterAsync (ihm_u_row_id, cn: cn);

			if (_ihm == null) {
				throw new PublicApplicationException (ZenleLin.Core.Resources.LanguageResources.MODELS_INSPECTION_NOT_AVAILABLE);
			}

			// The name and sections come from the inspection master referenced by the loaded
			// header, and then the sections are built the same way as for a new inspection.
			_name = await Repo.Inspections.GetInspectionName (_ihm.ihm_u_inm_u_row_id, cn);
			var sectionRows = await Repo.Inspections.GetInspectionSections (_ihm.ihm_u_inm_u_row_id, cn: cn);
			_sections = new List<Section>();
			int index = 0;
			foreach (var sectionRow in sectionRows) {
				_sections.Add(await Section.Create(sectionRow, _ihm, index, cn));
				_sections [index].Inspection = this;
				++index;
			}
			GoToFirstUnansweredQuestion ();
		}
		
		async public static Task<Inspection> LoadIHMAsync (Guid? ihm_u_row_id, IDBAsyncConnection cn = null)
		{
			if ( cn == null ) {
				cn = Db.Connection;
			}
			var _inspection = new Inspection();
		    // The nullable id is read through .Value, so passing null throws
		    // InvalidOperationException before any database call.
		    await _inspection.LoadExisting(ihm_u_row_id.Value, cn);
			return _inspection;
		}		
	}
}
