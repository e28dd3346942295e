/*
 * Provides the app's user-facing text as static read-only properties on one class. Each getter
 * passes two string literals to LanguageManager.Instance.Resolve: a lookup key, then an English
 * phrase. It returns whatever that call gives back. Nothing is stored or cached here, so every
 * read makes a fresh Resolve call and reflects the manager's state at that moment. A nested
 * TranslationValue type pairs an English string with a Value string. The class touches no other
 * state and needs no setup call of its own. Reads depend only on LanguageManager.Instance being
 * reachable when the getter runs.
 */
using System;
using ZenleLin.Core.Utils;
using MvvmCross.Platform;

namespace EvteDex.WorkRequest.Resources
{
    /// <summary>
    /// Every text property here is static, so callers read them through the type name and need no
    /// instance. The key literal inside each getter is what Resolve looks up. Renaming a property
    /// changes only how code refers to it. Editing the key literal changes which stored entry is
    /// fetched, so existing translations stop matching unless they are re-keyed too.
    /// </summary>
    public class LanguageResources
    {
        /// <summary>
        /// The constructor is empty and the class has no instance fields, so an instance carries no
        /// state. Any property reached through an instance still runs the same static getter and
        /// the same Resolve call.
        /// </summary>
        public LanguageResources()
        {
        }

        ///<summary>App Name</summary>
        public static string AppName { get { return LanguageManager.Instance.Resolve("AppName", "EvteDex"); } }

        /// <summary>You have no connection message</summary>
        public static string MessageNoConnections { get { return LanguageManager.Instance.Resolve("MessageNoConnections", "You have no connection."); } }

        /// <summary>Warning no user was entered</summary>
        public static string MessageAssignedUserRequired { get { return LanguageManager.Instance.Resolve("MessageAssignedUserRequired", "Please assign someone for this work."); } }

        /// <summary>Error updating server</summary>
        public static string ErrorUpdatingServer { get { return LanguageManager.Instance.Resolve("ErrorUpdatingServer", "There was an error updating the server.\r\n\r\nPlease check your connection and try again later."); } }

        /// <summary>Error contacting server</summary>
        public static string ErrorContactingServer { get { return LanguageManager.Instance.Resolve("ErrorContactingServer", "There was an error contacting the server. Please check your connection and try again later."); } }

        /// <summary>Warning No Results</summary>
        public static string WarningNoResults { get { return LanguageManager.Instance.Resolve("WarningNoResults", "Your search did not return any records, please change your filter and try again."); } }

        /// <summary>Warning No Connection</summary>
        public static string WarningNoConnection { get { return LanguageManager.Instance.Resolve("WarningNoConnection", "You currently have no connection.  A connection is required to use this feature."); } }

        /// <summary>No Connection</summary>
        public static string NoConnection { get { return LanguageManager.Instance.Resolve("NoConnection", "No Connection"); } }

        /// <summary>Select Asset</summary>
        public static string ScannerSelectAsset { get { return LanguageManager.Instance.Resolve("ScannerSelectAsset", "Select Asset"); } }

        /// <summary>Common Of</summary>
        public static string CommonOf { get { return LanguageManager.Instance.Resolve ("CommonOf", "Of"); } }

        /// <summary>Common Retry</summary>
        public static string CommonRetry { get { return LanguageManager.Instance.Resolve ("CommonRetry", "Retry"); } }

        /// <summary>Common Yes</summary>
        public static string CommonYes { get { return LanguageManager.Instance.Resolve ("CommonYes", "Yes"); } }

        /// <summary>Common True</summary>
        public static string CommonTrue { get { return LanguageManager.Instance.Resolve ("CommonTrue", "True"); } }

        /// <summary>Common Skip</summary>
        public static string CommonSkip { get { return LanguageManager.Instance.Resolve ("CommonSkip", "Skip"); } }

        /// <summary>Common False</summary>
        public static string CommonFalse { get { return LanguageManager.Instance.Resolve ("CommonFalse", "False"); } }

        /// <summary>Common Next</summary>
        public static string CommonNext { get { return LanguageManager.Instance.Resolve ("CommonNext", "Next"); } }

        /// <summary>Common No</summary>
        public static string CommonNo { get { return LanguageManager.Instance.Resolve ("CommonNo", "No"); } }

        /// <summary>Common Site</summary>
        public static string CommonSite { get { return LanguageManager.Instance.Resolve ("CommonSite", "Site"); } }

        /// <summary>Common Sites</summary>
        public static string CommonSites { get { return LanguageManager.Instance.Resolve("CommonSites", "Sites"); } }

        /// <summary>Common No Results</summary>
        public static string CommonNoResults { get { return LanguageManager.Instance.Resolve ("CommonNoResults", "No Results"); } }

        /// <summary>Common Close</summary>
        public static string CommonClose { get { return LanguageManager.Instance.Resolve ("CommonClose", "Close"); } }

        /// <summary>Common Action</summary>
        public static string CommonAction { get { return LanguageManager.Instance.Resolve ("CommonAction", "Action"); } }

        /// <summary>Common All</summary>
        public static string CommonAll { get { return LanguageManager.Instance.Resolve ("CommonAll", "All"); } }

        /// <summary>Common Are You Sure</summary>
        public static string CommonAreYouSure { get { return LanguageManager.Instance.Resolve ("CommonAreYouSure", "Are You Sure?"); } }

        /// <summary>Common Error</summary>
        public static string CommonError { get { return LanguageManager.Instance.Resolve ("CommonError", "Error"); } }

        /// <summary>Common Ok</summary>
        public static string CommonOk { get { return LanguageManager.Instance.Resolve ("CommonOk", "OK"); } }

        /// <summary>Common Date</summary>
        public static string CommonDate { get { return LanguageManager.Instance.Resolve ("CommonDate", "Date"); } }

        /// <summary>Common Clear</summary>
        public static string CommonClear { get { return LanguageManager.Instance.Resolve ("CommonClear", "Clear"); } }

        /// <summary>Common Delete</summary>
        public static string CommonDelete { get { return LanguageManager.Instance.Resolve ("CommonDelete", "Delete"); } }

        /// <summary>Common Please Wait</summary>
        public static string CommonPleaseWait { get { return LanguageManager.Instance.Resolve ("CommonPleaseWait", "Please Wait"); } }

        /// <summary>Common Entry Required</summary>
        public static string CommonEntryRequired { get { return LanguageManager.Instance.Resolve ("CommonEntryRequired", "Entry Required"); } }

        /// <summary>Common Reset (no spaces)</summary>
        public static string CommonReset { get { return LanguageManager.Instance.Resolve("CommonReset", "Reset"); } }

        /// <summary>Common Apply (no spaces)</summary>
        public static string CommonApply { get { return LanguageManager.Instance.Resolve("CommonApply", "Apply"); } }

        /// <summary>Common Now</summary>
        public static string CommonNow { get { return LanguageManager.Instance.Resolve ("CommonNow", "Now"); } }

        /// <summary>Common Status</summary>
        public static string CommonStatus { get { return LanguageManager.Instance.Resolve ("CommonStatus", "Status"); } }

        /// <summary>Common Later</summary>
        public static string CommonLater { get { return LanguageManager.Instance.Resolve ("CommonLater", "Later"); } }

        /// <summary>Common Start</summary>
        public static string CommonStart { get { return LanguageManager.Instance.Resolve ("CommonStart", "Start"); } }

        /// <summary>Common Stop</summary>
        public static string CommonStop { get { return LanguageManager.Instance.Resolve ("CommonStop", "Stop"); } }

        /// <summary>Common Count</summary>
        public static string CommonCount { get { return LanguageManager.Instance.Resolve ("CommonCount", "Count"); } }	

        /// <summary>Common Scan</summary>
        public static string CommonScan { get { return LanguageManager.Instance.Resolve ("CommonScan", "Scan"); } }	

        /// <summary>Common Review</summary>
        public static string CommonReview { get { return LanguageManager.Instance.Resolve ("CommonReview", "Review"); } }	

        /// <summary>Common Round</summary>
        public static string CommonRound { get { return LanguageManager.Instance.Resolve ("CommonRound", "Round"); } }	

        /// <summary>Common Back</summary>
        public static string CommonBack { get { return LanguageManager.Instance.Resolve ("CommonBack", "Back"); } }	

        /// <summary>Common Done</summary>
        public static string CommonDone { get { return LanguageManager.Instance.Resolve ("CommonDone", "Done"); } }
        /// <summary>Common None</summary>
        /// 
        public static string CommonNone { get { return LanguageManager.Instance.Resolve ("CommonNone", "None"); } }

        /// <summary>Common Unassigned</summary>
        /// 
        public static string CommonUnassgined { get { return LanguageManager.Instance.Resolve ("CommonUnassgined", "Unassigned"); } }	

        /// <summary>Common Location</summary>
        /// 
        public static string CommonLocation { get { return LanguageManager.Instance.Resolve("CommonLocation", "Location"); } }

        /// <summary>Common Locations</summary>
        /// 
        public static string CommonLocations { get { return LanguageManager.Instance.Resolve("CommonLocations", "Locations"); } }

        /// <summary>Common Filter</summary>
        /// 
        public static string CommonFilter { get { return LanguageManager.Instance.Resolve ("CommonFilter", "Filter"); } }

        /// <summary>Common Search</summary>
        /// 
        public static string CommonSearch { get { return LanguageManager.Instance.Resolve("CommonSearch", "Search"); } }

        /// <summary>Common Save</summary>
        /// 
        public static string CommonSave { get { return LanguageManager.Instance.Resolve ("CommonSave", "Save"); } }

        /// <summary>Common Cancel</summary>
        /// 
        public static string CommonCancel { get { return LanguageManager.Instance.Resolve ("CommonCancel", "Cancel"); } }

        /// <summary>Common InProgress</summary>
        /// 
        public static string CommonInProgress { get { return LanguageManager.Instance.Resolve ("CommonInProgress", "In Progress"); } }

        /// <summary>Common Complete</summary>
        /// 
        public static string CommonComplete { get { return LanguageManager.Instance.Resolve ("CommonComplete", "Complete"); } }

        /// <summary>Common Name</summary>
        /// 
        public static string CommonName { get { return LanguageManager.Instance.Resolve ("CommonName", "Name"); } }

        /// <summary>Common Notes</summary>
        /// 
        public static string CommonNotes { get { return LanguageManager.Instance.Resolve ("CommonNotes", "Notes"); } }

        /// <summary>Common Optional</summary>
        /// 
        public static string CommonOptional { get { return LanguageManager.Instance.Resolve ("CommonOptional", "Optional"); } }

        /// <summary>Common Phone</summary>
        /// 
        public static string CommonPhone { get { return LanguageManager.Instance.Resolve ("CommonPhone", "Phone"); } }
        /// <summary>Common Photo</summary>
        /// 
        public static string CommonPhoto { get { return LanguageManager.Instance.Resolve ("CommonPhoto", "Photo"); } }
        /// <summary>
        /// This plural uses its own key, "CommonPhotos", separate from "CommonPhoto" above. A
        /// translation stored for the singular does not supply this one, so languages whose plural
        /// form differs need both keys filled.
        /// </summary>
        public static string CommonPhotos { get { return LanguageManager.Instance.Resolve ("CommonPhotos", "Photos"); } }
        /// <summary>
        /// The English default tells the user to press "+ above". That wording describes a screen
        /// layout, not anything this code checks. If the add control moves, this literal and any
        /// translations stored under "WOANoPhotos" need to change together, because nothing ties
        /// them to the view.
        /// </summary>
        public static string WOANoPhotos { get { return LanguageManager.Instance.Resolve ("WOANoPhotos", "No photos have been added, press + above to add a photo."); } }
        /// <summary>
        /// This is the first of two paired choice labels, take a photo or pick a file. It is keyed
        /// "ImageTakePhoto", with an Image prefix rather than the Common prefix used by
        /// neighbouring entries. Stored translations must use that exact key for the lookup to find
        /// them.
        /// </summary>
        public static string ImageTakePhoto { get { return LanguageManager.Instance.Resolve("ImageTakePhoto","Take Photo"); } }
        /// <summary>
        /// This is the second choice label, keyed "ImageSelectFile". It resolves independently of
        /// ImageTakePhoto. Translating one key leaves the other to whatever Resolve returns for its
        /// own key, so the two labels can end up in different languages if only one is filled.
        /// </summary>
        public static string ImageSelectFile { get { return LanguageManager.Instance.Resolve("ImageSelectFile","Select File"); } }
        /// <summary>Common Email</summary>
        /// 
        public static string CommonEmail { get { return LanguageManager.Instance.Resolve ("CommonEmail", "Email"); } }

        /// <summary>Common Empty</summary>
        /// 
        public static string CommonEmpty { get { return LanguageManager.Instance.Resolve ("CommonEmpty", "[empty]"); } }

        /// <summary>Common Wait Cursor Loading</summary>
        /// 
        public static string CommonWaitCursorLoading { get { return LanguageManager.Instance.Resolve ("CommonWaitCursorLoading", "Loading, please wait..."); } }
    
		/// <summary>
		/// Common Status Incompleted
		/// </summary>
		public static string CommonStatusIncompleted { get { return LanguageManager.Instance.Resolve ("CommonStatusIncompleted", "Incompleted"); } }

		/// <summary>
		/// Common Status Completed
		/// </summary>
		public static string CommonStatusCompleted { get { return LanguageManager.Instance.Resolve ("CommonStatusCompleted", "Completed"); } }

        /// <summary>
        /// Work Menu
        /// </summary>
        public static string LeftMenuWork { get { return LanguageManager.Instance.Resolve("LeftMenuWork", "Work"); } }
        
        /// <summary>
        /// My Work Menu
        /// </summary>
        public static string LeftMenuMyWork { get { return LanguageManager.Instance.Resolve("LeftMenuMyWork", "My Work"); } }
        
        /// <summary>
        /// All Work Menu
        /// </summary>
        public static string LeftMenuAllWork { get { return LanguageManager.Instance.Resolve("LeftMenuAllWork", "All Work"); } }
        
        /// <summary>
        /// Site Menu
        /// </summary>
        public static string LeftMenuSite { get { return LanguageManager.Instance.Resolve("LeftMenuSite", "Site"); } }
        
        /// <summary>
        /// Switch Sites Menu
        /// </summary>
        public static string LeftMenuSwitchSites { get { return LanguageManager.Instance.Resolve("LeftMenuSwitchSites", "Switch Sites"); } }
        
        /// <summary>
        /// Add Unscheduled Work Menu
        /// </summary>
        public static string LeftMenuAddUnscheduledWork { get { return LanguageManager.Instance.Resolve("LeftMenuAddUnscheduledWork", "Add Unscheduled Work"); } }
        
        /// <summary>
        /// Add Work Request Menu
        /// </summary>
        public static string LeftMenuAddWorkRequest { get { return LanguageManager.Instance.Resolve("LeftMenuAddWorkRequest", "Add Work Request"); } }
        /// <summary>
        /// The default "Unassigned Work List" differs from UnassignedWorkFormName's "Unassigned
        /// Work" further down. The two keys are separate, so the menu entry and the form title can
        /// be translated or reworded independently. Changing one never alters the other.
        /// </summary>
        public static string LeftMenuUnassignedWorkOrder { get { return LanguageManager.Instance.Resolve("LeftMenuUnassignedWorkOrder", "Unassigned Work List"); } }
        /// <summary>
        /// This is keyed "LeftMenuHome", matching the property name. Like the other LeftMenu
        /// entries, it is read on demand. A menu built from it picks up a different resolved value
        /// only when the getter is called again, not retroactively.
        /// </summary>
        public static string LeftMenuHome { get { return LanguageManager.Instance.Resolve("LeftMenuHome", "Home"); } }
        /// <summary>
        /// Logout Menu
        /// </summary>
        public static string LeftMenuConfirmLogoutMessage { get { return LanguageManager.Instance.Resolve("LeftMenuConfirmLogoutMessage", "Are you sure you want to logout?"); } }
        
        /// <summary>
        /// Logout Message containing Items in sync outbox
        /// </summary>
        public static string LeftMenuLogoutMessageItemsInOutbox { get { return LanguageManager.Instance.Resolve("LeftMenuLogoutMessageItemsInOutbox", "You have items in your outbox.  Please synchronize with the server prior to logging out."); } }
        
        /// <summary>
        /// Translations Menu
        /// </summary>
        public static string TranslationsMenuTitle { get { return LanguageManager.Instance.Resolve("TranslationsMenuTitle", "Translations"); } }
        
        /// <summary>
        /// Translations Menu
        /// </summary>
        public static string TranslationsMenuChangeLanguage { get { return LanguageManager.Instance.Resolve("TranslationsMenuChangeLanguage", "Change Language"); } }
        
        /// <summary>
        /// Translations Menu
        /// </summary>
        public static string TranslationsMenuExceptions { get { return LanguageManager.Instance.Resolve("TranslationsMenuExceptions", "Missing Translations"); } }
        
        /// <summary>
        /// On Demand Menu
        /// </summary>
        public static string LeftMenuOnDemand { get { return LanguageManager.Instance.Resolve("LeftMenuOnDemand", "On-Demand"); } }
        
        /// <summary>
        /// Rounds Menu
        /// </summary>
        public static string LeftMenuRounds { get { return LanguageManager.Instance.Resolve("LeftMenuRounds", "Rounds"); } }
        
        /// <summary>
        /// Inspections Menu
        /// </summary>
        public static string LeftMenuInspections { get { return LanguageManager.Instance.Resolve("LeftMenuInspections", "Inspections"); } }
        
        /// <summary>
        /// Utilities Menu
        /// </summary>
        public static string LeftMenuUtilities { get { return LanguageManager.Instance.Resolve("LeftMenuUtilities", "Utilities"); } }
        
        /// <summary>
        /// Refresh Data Menu
        /// </summary>
        public static string LeftMenuRefresh { get { return LanguageManager.Instance.Resolve("LeftMenuRefreshData", "Refresh Data"); } }
        
        /// <summary>
        /// Settings Menu
        /// </summary>
        public static string LeftMenuSettings { get { return LanguageManager.Instance.Resolve("LeftMenuSettings", "Settings"); } }
        
        /// <summary>
        /// Sync Dashboard Menu
        /// </summary>
        public static string LeftMenuSyncDashboard { get { return LanguageManager.Instance.Resolve("LeftMenuSyncDashboard", "Sync Dashboard"); } }
        
        /// <summary>
        /// Log Book Menu
        /// </summary>
        public static string LeftMenuLogBook { get { return LanguageManager.Instance.Resolve("LeftMenuLogBook", "Log Book"); } }
        
        /// <summary>
        /// User Menu
        /// </summary>
        public static string LeftMenuUser { get { return LanguageManager.Instance.Resolve("LeftMenuUser", "User"); } }
        
        /// <summary>
        /// About Menu
        /// </summary>
        public static string LeftMenuAbout { get { return LanguageManager.Instance.Resolve("LeftMenuAbout", "About"); } }
        
        /// <summary>
        /// Logout Menu
        /// </summary>
        public static string LeftMenuLogout { get { return LanguageManager.Instance.Resolve("LeftMenuLogout", "Logout"); } }

        /// <summary>
        /// Unassigned Work Form Name
        /// </summary>
        public static string UnassignedWorkFormName { get { return LanguageManager.Instance.Resolve("UnassignedWorkFormName", "Unassigned Work"); } }

        
        /// <summary>Delete Work Order Confirm</summary>
		/// 
        public static string ConfirmDeleteWorkWorkorder { get { return LanguageManager.Instance.Resolve ("ConfirmDeleteWorkWorkorder", "Are you sure you want to delete this work order?\r\n\r\nThis can not be un-done."); } }

        /// <summary>Delete Round Confirm</summary>
		/// 
        public static string ConfirmDeleteRound { get { return LanguageManager.Instance.Resolve ("ConfirmDeleteRound", "Are you sure you want to delete this work order?\r\n\r\nThis can not be un-done."); } }

        /// <summary>Inspections</summary>
        /// 
        public static string Inspection { get { return LanguageManager.Instance.Resolve ("Inspection", "Inspection"); } }

		/// <summary>Inspections</summary>
		/// 
		public static string Inspections { get { return LanguageManager.Instance.Resolve ("Inspections", "Inspections"); } }

		///<summary>Inspection Please Wait Creating</summary>
		///
		public static string InspectionPleaseWaitCreating { get { return LanguageManager.Instance.Resolve ("InspectionPleaseWaitCreating", "Please wait while your inspection is being created."); } }

		///<summary>No Inspections</summary>
		/// 
		public static string InspectionsNoInspections { get { return LanguageManager.Instance.Resolve ("InspectionsNoInspections", "No OpenInspections"); } }

		///<summary>Open Inspections</summary>
		///
		public static string InspectionsOpenInspections { get { return LanguageManager.Instance.Resolve ("InspectionsOpenInspections", "Open Inspections"); } }

		///<summary>Inspection Qst Ok</summary>
		///
		public static string InspectionsQstOk { get { return LanguageManager.Instance.Resolve ("InspectionsQstOk", "OK"); } }

		///<summary>Question Status Part One, Inspection OpenInspections Action</summary>
		///   
		public static string InspectionsQstStatusPartOne { get { return LanguageManager.Instance.Resolve ("InspectionsQstStatusPartOne", "Questions"); } }
	    
		///<summary>Inspections Qst Status Part Two, Inspection OpenInspections Action</summary>
		public static string InspectionsQstStatusPartTwo { get { return LanguageManager.Instance.Resolve ("InspectionsQstStatusPartTwo", "answered."); } }

		///<summary>Inspection Qst File</summary>
		///
		public static string InspectionsQstFile { get { return LanguageManager.Instance.Resolve ("InspectionsQstFile", "Must answer on server."); } }

		///<summary>Inspections Qst Pix Camera</summary>
		///
		public static string InspectionsQstPixCamera { get { return LanguageManager.Instance.Resolve ("InspectionsQstPixCamera", "Camera"); } }

		///<summary>Inspection Qst Pic Library</summary>
		///
		public static string InspectionsQstPixLibrary { get { return LanguageManager.Instance.Resolve ("InspectionsQstPixLibrary", "Library"); } }

		///<summary>Inspection Qst Date</summary>
		///
		public static string InspectionsQstDate { get { return LanguageManager.Instance.Resolve ("InspectionsQstDate", "Date"); } }

		///<summary>Insp Qst Enter Valid Number</summary>
		///
		public static string InspectionsQstEnterValidNumber { get { return LanguageManager.Instance.Resolve ("InspectionsQstEnterValidNumber", "Please enter a valid number"); } }

		///<summary>Insp Complete Inspection</summary>
		///
		public static string InspectionsCompleteInspection { get { return LanguageManager.Instance.Resolve ("InspectionsCompleteInspection", "Complete Inspection"); } }

		///<summary>Insp Note</summary>
		///
		public static string InspectionsNote { get { return LanguageManager.Instance.Resolve ("InspectionsNote", "Inspection Notes"); } }

		///<summary>Insp No Unanswered Questions</summary>
		///
		public static string InspectionNoUnansweredQuestions { get { return LanguageManager.Instance.Resolve ("InspectionNoUnansweredQuestions", "There are no unanswered questions."); } }

		/// <summary>
		/// This starts a run of inspection tab captions, each with its own key.
		/// "InspectionTabQuestion" resolves separately from InspectionsQuestions (lowercase
		/// "questions") and InspectionsQstStatusPartOne ("Questions"), even though all three are
		/// about questions.
		/// </summary>
		public static string InspectionTabQuestion { get { return LanguageManager.Instance.Resolve ("InspectionTabQuestion", "Question"); } }
		/// <summary>
		/// The "Help" tab caption is keyed "InspectionTabHelp". No other property in this class
		/// uses "Help" as its default, so this key is the only source for that tab's text.
		/// </summary>
		public static string InspectionTabHelp { get { return LanguageManager.Instance.Resolve ("InspectionTabHelp", "Help"); } }
		/// <summary>
		/// The default "Notes" matches CommonNotes and InspectionsNote's subject, but the key
		/// "InspectionTabNotes" is distinct. Editing the stored text for CommonNotes does not
		/// change this tab's caption, and the reverse also holds.
		/// </summary>
		public static string InspectionTabNotes { get { return LanguageManager.Instance.Resolve ("InspectionTabNotes", "Notes"); } }
		/// <summary>
		/// The default "List" is the same as RoundList's. RoundList looks up "RoundLists" while
		/// this looks up "InspectionTabList", so the two list captions resolve independently
		/// despite identical English.
		/// </summary>
		public static string InspectionTabList { get { return LanguageManager.Instance.Resolve ("InspectionTabList", "List"); } }
		/// <summary>
		/// This is the short tab caption "Summary". The longer heading "Inspection Summary" on the
		/// next property has its own key, so a tab and a page heading can carry different wording
		/// for the same screen.
		/// </summary>
		public static string InspectionTabSummary { get { return LanguageManager.Instance.Resolve ("InspectionTabSummary", "Summary"); } }
		/// <summary>
		/// This is keyed "InspectionSummary". It is distinct from InspectionTabSummary and
		/// RoundSummaryTitle, which also default to wording about a summary. Each of the three is
		/// looked up on its own.
		/// </summary>
		public static string InspectionSummary { get { return LanguageManager.Instance.Resolve ("InspectionSummary", "Inspection Summary"); } }
		/// <summary>
		/// The default "Total Questions" carries no number or trailing space. Code that shows a
		/// count next to it has to add its own separator; for example, joining with ": " and 12
		/// gives "Total Questions: 12".
		/// </summary>
		public static string InspectionTotalQuestions { get { return LanguageManager.Instance.Resolve ("InspectionTotalQuestions", "Total Questions"); } }
		/// <summary>
		/// This is keyed "InspectionMustBeAnsweredOnWeb". A similar message, "Must answer on
		/// server.", lives under "InspectionsQstFile". They are two keys with two defaults, so
		/// keeping their meaning aligned across languages is a translation task, not something this
		/// code enforces.
		/// </summary>
		public static string InspectionMustBeAnsweredOnWeb { get { return LanguageManager.Instance.Resolve ("InspectionMustBeAnsweredOnWeb", "Must be answered on web"); } }
		/// <summary>
		/// This is one of the three answer-state labels that follow. It is keyed
		/// "InspectionAnswered", distinct from InspectionsQstStatusPartTwo's lowercase "answered.",
		/// which is meant to sit inside a sentence.
		/// </summary>
		public static string InspectionAnswered { get { return LanguageManager.Instance.Resolve ("InspectionAnswered", "Answered"); } }
		/// <summary>
		/// The "Not Answered" label resolves from "InspectionNotAnswered". Pairing it with
		/// InspectionAnswered relies on both keys being translated; if only one is, the two states
		/// can show in different languages.
		/// </summary>
		public static string InspectionNotAnswered { get { return LanguageManager.Instance.Resolve ("InspectionNotAnswered", "Not Answered"); } }
		/// <summary>
		/// The "First Not Answered" label is keyed "InspectionFirstNotAnswered". It parallels
		/// RoundSummaryFirstMissed for rounds, but the two share no key, so their wording is
		/// maintained separately.
		/// </summary>
		public static string InspectionFirstNotAnswered { get { return LanguageManager.Instance.Resolve ("InspectionFirstNotAnswered", "First Not Answered"); } }
		/// <summary>
		/// Inspections Save as Incomplete
		/// </summary>
		public static string InspectionsSaveAsIncomplete { get { return LanguageManager.Instance.Resolve ("InspectionsSaveAsIncomplete", "Save as Incomplete"); } }

		/// <summary>
		/// Inspections Inspection Notes
		/// </summary>
		public static string InspectionsInspectionNotes { get { return LanguageManager.Instance.Resolve ("InspectionsInspectionNotes", "Inspection Notes"); } }

		/// <summary>Question Notes</summary>
		/// 
		public static string InspectionsQuestionNotes { get { return LanguageManager.Instance.Resolve ("InspectionsQuestionNotes", "Question Notes"); } }

		/// <summary>Work No Notes Available</summary>
		/// 
        public static string WorkNoNotesAvailable { get { return LanguageManager.Instance.Resolve("WorkNoteNotesAvailable", "Notes have not been entered"); } }

		/// <summary>
		/// Inspections Parts Notes
		/// </summary>
		public static string InspectionsPartsNotes { get { return LanguageManager.Instance.Resolve ("InspectionsPartsNotes", "Parts Notes"); } }

		/// <summary>
		/// Inspections questions
		/// </summary>
		public static string InspectionsQuestions { get { return LanguageManager.Instance.Resolve ("InspectionsQuestions", "questions"); } }

		/// <summary>
		/// Inspections Notes Required
		/// </summary>
		public static string InspectionsNotesRequired { get { return LanguageManager.Instance.Resolve ("InspectionsNotesRequired", "Notes are required"); } }

		/// <summary>
		/// Inspections Parts Required
		/// </summary>
		public static string InspectionsPartsRequired { get { return LanguageManager.Instance.Resolve ("InspectionsPartsRequired", "Parts are required"); } }

		///<summary>
		///Inspections Status
		///</summary>		
		public static string InspectionStatus { get { return LanguageManager.Instance.Resolve ("InspectionStatus", "Inspection Status"); } }	

		/// <summary>
		/// The key passed is the literal "Work_NotAssigned", underscore included, the same as the
		/// property name. A stored entry written as "WorkNotAssigned" would not be the key this
		/// getter asks for.
		/// </summary>
		public static string Work_NotAssigned { get { return LanguageManager.Instance.Resolve ("Work_NotAssigned", "Not Assigned"); } }	

		/// <summary>
		/// Inspection Status Not Started
		/// </summary>
		public static string InspectionStatusNotStarted { get { return LanguageManager.Instance.Resolve ("InspectionStatusNotStarted", "Not Started"); } }

        /// <summary>
        /// Wait Screen For Creating Round
        /// </summary>
        public static string RoundsCreatedPleaseWait { get { return LanguageManager.Instance.Resolve("RoundsCreatedPleaseWait", "Please wait while your round is being created."); } }
        
        /// <summary>
        /// Round Singular
        /// </summary>
        public static string Round { get { return LanguageManager.Instance.Resolve("Round", "Round"); } }
        
        /// <summary>
        /// Round Status Per Point
        /// </summary>
        public static string RoundScanStatus { get { return LanguageManager.Instance.Resolve("Round_ScanStatus", "Scan Status"); } }
        
        /// <summary>
        /// Go To Asset to Scan Button
        /// </summary>
        public static string RoundAssetScan { get { return LanguageManager.Instance.Resolve("RoundAssetScan", "Go To Asset And Scan"); } }
        
        /// <summary>
        /// Off Round Btn
        /// </summary>
        public static string RoundAssetOffRound { get { return LanguageManager.Instance.Resolve("RoundAssetOffRound", "Off Round"); } }
        
        /// <summary>
        /// N/A - Inspection
        /// </summary>
        public static string RoundAssetInspectionNA { get { return LanguageManager.Instance.Resolve("RoundAssetInspectionNA", "N/A"); } }
        
        /// <summary>
        /// No Action Taken
        /// </summary>
        public static string RoundAssetNoActionTaken { get { return LanguageManager.Instance.Resolve("RoundAssetNoActionTaken", "No action taken"); } }
        
        /// <summary>
        /// Summary Section Header
        /// </summary>
        public static string RoundSummarySectionHeader { get { return LanguageManager.Instance.Resolve("RoundSummarySectionHeader", "ROUND SUMMARY"); } }
        
        /// <summary>
        /// Off Round Count
        /// </summary>
        public static string RoundSummaryOffRound { get { return LanguageManager.Instance.Resolve("RoundSummaryOffRound", "Off Round"); } }
        
        /// <summary>
        /// Remaining Count
        /// </summary>
        public static string RoundSummaryRemaining { get { return LanguageManager.Instance.Resolve("RoundSummaryRemaining", "Remaining"); } }
        
        /// <summary>
        /// Scanned Count
        /// </summary>
        public static string RoundSummaryScanned { get { return LanguageManager.Instance.Resolve("RoundSummaryScanned", "Scanned"); } }
        
        /// <summary>
        /// Unable Count
        /// </summary>
        public static string RoundSummaryUnable { get { return LanguageManager.Instance.Resolve("RoundSummaryUnable", "Unable"); } }
        
        /// <summary>
        /// First Missed
        /// </summary>
        public static string RoundSummaryFirstMissed { get { return LanguageManager.Instance.Resolve("RoundSummaryFirstMissed", "First Missed"); } }
        
        /// <summary>
        /// Exit Button
        /// </summary>
        public static string RoundSummaryExit { get { return LanguageManager.Instance.Resolve("RoundSummaryExit", "Exit"); } }
        
        /// <summary>
        /// Summary Title
        /// </summary>
        public static string RoundSummaryTitle { get { return LanguageManager.Instance.Resolve("RoundSummaryTitle", "Summary"); } }
        
        /// <summary>
        /// Round Already Exists Text
        /// </summary>
        public static string RoundAlreadyExists { get { return LanguageManager.Instance.Resolve("RoundAlreadyExists", "This round is on an open work order.\r\n\r\nWould you like to view this work order now?"); } }

        //round list form title
        public static string RoundList { get { return LanguageManager.Instance.Resolve("RoundLists", "List"); } }  

        /// <summary>
        /// Point Title
        /// </summary>
        public static string RoundPointTitle { get { return LanguageManager.Instance.Resolve("RoundPointTitle", "Point"); } }
        
        /// <summary>
        /// Asset Info Section Header
        /// </summary>
        public static string RoundPointSectionAssetInfo { get { return LanguageManager.Instance.Resolve("RoundSectionAssetInfo", "Asset Information"); } }
        
        /// <summary>
        /// Asset Inspection Section Header
        /// </summary>
        public static string RoundPointSectionAssetInspection { get { return LanguageManager.Instance.Resolve("RoundSectionAssetInspection", "Inspection"); } }
        
        /// <summary>
        /// Notes Section Header
        /// </summary>
        public static string RoundPointSectionNotes { get { return LanguageManager.Instance.Resolve("RoundSectionNotes", "NOTES"); } }
        
        /// <summary>
        /// Round Status
        /// </summary>
        public static string RoundPointStatus { get { return LanguageManager.Instance.Resolve("RoundPointStatus", "Status"); } }

        /// <summary>
        /// The default "Open Rounds" resolves from "RoundsOpen". It sits beside
        /// InspectionsOpenInspections ("Open Inspections") but neither key affects the other.
        /// </summary>
        public static string RoundsOpen { get { return LanguageManager.Instance.Resolve("RoundsOpen", "Open Rounds"); } }
        /// <summary>
        /// Asset ID Text
        /// </summary>
        public static string RoundPointAssetId { get { return LanguageManager.Instance.Resolve("RoundPointAssetId", "Asset Id"); } }
        
        /// <summary>
        /// Asset Type Text
        /// </summary>
        public static string RoundPointAssetType { get { return LanguageManager.Instance.Resolve("RoundPointAssetType", "Asset Type"); } }
        
        /// <summary>
        /// Asset Description Text
        /// </summary>
        public static string RoundPointDescription { get { return LanguageManager.Instance.Resolve("RoundPointDescription", "Description"); } }
        
        /// <summary>
        /// Asset Location Text
        /// </summary>
        public static string RoundPointLocation { get { return LanguageManager.Instance.Resolve("RoundPointLocation", "Location"); } }

        /// <summary>
        /// Scanned Asset Was Not Found In this round
        /// </summary>
        public static string RoundAssetNotPartOfRound { get { return LanguageManager.Instance.Resolve("RoundAssetNotPartOfRound", "is not part of this round, would you like to add?"); } }

        /// <summary>
        /// The English default ends in a space after "ID". A caller that appends a point identifier
        /// straight onto the result gets a gap; with identifier 42 that is "Invalid Point ID 42". A
        /// translation stored without the trailing space would run the two together.
        /// </summary>
        public static string RoundInvalidPointId { get { return LanguageManager.Instance.Resolve("RoundInvalidPointId", "Invalid Point ID "); } }
        /// <summary>
        /// This is keyed "RoundOffRoundScan". It is distinct from RoundAssetOffRound and
        /// RoundSummaryOffRound, which both default to "Off Round". This one adds "Scan" and is
        /// looked up separately.
        /// </summary>
        public static string RoundOffRoundScan { get { return LanguageManager.Instance.Resolve("RoundOffRoundScan", "Off Round Scan"); } }

        /// <summary>
        /// "Scanned" appears as the default for this key, RoundSummaryScanned and BarCodeScanned.
        /// All three are separate lookups, so a row caption can be reworded without touching the
        /// summary count label or the barcode status.
        /// </summary>
        public static string RoundRowScannedCaption { get { return LanguageManager.Instance.Resolve("RoundRowScannedCaption", "Scanned"); } }
        /// <summary>
        /// The default is the single token "OpenInspections" with no space, as written in the
        /// literal. Resolve receives exactly that string as the second argument, so any display
        /// change has to be made in this literal or in the stored entry for
        /// "RoundRowInspectionCaption".
        /// </summary>
        public static string RoundRowInspectionCaption { get { return LanguageManager.Instance.Resolve("RoundRowInspectionCaption", "OpenInspections"); } }

        /// <summary>
        /// The default is a full sentence ending in a period, "Off round, already scanned.". It is
        /// keyed "RoundOffRoundAlreadyScanned" and is separate from RoundOffRoundScan.
        /// </summary>
        public static string RoundOffRoundAlreadyScanned { get { return LanguageManager.Instance.Resolve("RoundOffRoundAlreadyScanned", "Off round, already scanned."); } }


        /// <summary>
        /// The key here is "RoundOnDemailTitle", not the property name RoundOnDemandTitle. Stored
        /// translations have to be filed under that literal key to be found. Changing the literal
        /// to match the property name would stop existing entries from resolving.
        /// </summary>
        public static string RoundOnDemandTitle { get { return LanguageManager.Instance.Resolve("RoundOnDemailTitle", "On-Demand Rounds"); } }

        ///<summary>Sites Description</summary>
        ///
        public static string SitesDescriptionPlaceholder { get { return LanguageManager.Instance.Resolve ("SitesDescriptionPlaceholder", "Site Description"); } }

        ///<summary>Sites No Sites For login</summary>
        ///
        public static string SitesNoSitesFound { get { return LanguageManager.Instance.Resolve ("SitesNoSitesFound", "No sites found for "); } }

        ///<summary>WorkOrder</summary>
        ///
        public static string WorkOrder { get { return LanguageManager.Instance.Resolve ("WorkOrder", "Work Order"); } }

        ///<summary>WorkOrder Work</summary>
        ///
        public static string WorkOrderOverview { get { return LanguageManager.Instance.Resolve ("WorkOrderOverview", "Work Overview"); } }

        ///<summary>Work Request</summary>
        ///
        public static string WorkRequestDetails { get { return LanguageManager.Instance.Resolve ("WorkRequestDetails", "Request Details"); } }

        ///<summary>WorkOrder Work Detail</summary>
        ///
        public static string WorkOrderWorkDetail { get { return LanguageManager.Instance.Resolve ("WorkOrderWorkDetail", "Work Detail"); } }

        ///<summary>Work Order Assigned</summary>
        ///
        public static string WorkAssignToMe { get { return LanguageManager.Instance.Resolve ("WorkAssignToMe", "Assign To Me"); } }

        ///<summary>Work Association</summary>
        ///
        public static string WorkAssignedTo { get { return LanguageManager.Instance.Resolve ("WorkAssignedTo", "Assigned To"); }}

        ///<summary>Work List Form Title</summary>
        ///    
        public static string WorkListFormTitle { get { return LanguageManager.Instance.Resolve ("WorkListFormTitle", "My Work"); } }

        ///<summary>
        ///WorkOrder Work List
        ///</summary>
        public static string WorkListFormTitleWR { get { return LanguageManager.Instance.Resolve ("WorkListFormTitleWR", "Work Requests"); } }

        ///<summary>
        ///Work Order Work List Open
        ///</summary>
        public static string WorkListFormTitleOpen { get { return LanguageManager.Instance.Resolve ("WorkListFormTitleOpen", "Open Work"); } }

        /// <summary>
        /// The default "Work Requests" is shared with WorkListFormTitleWR. This getter looks up
        /// "ServerWorkListFormTitle", so the two titles can diverge once either key gets its own
        /// stored text.
        /// </summary>
        public static string ServerWorkListFormTitle { get { return LanguageManager.Instance.Resolve ("ServerWorkListFormTitle", "Work Requests"); } }

        ///<summary>Work List Assest Section</summary>
        ///
        public static string WorkOrderSectionAssetInfo { get { return LanguageManager.Instance.Resolve ("WorkOrderSectionAssetInfo", "Asset Information"); } }

        ///<summary>Work List WorkOrder Section</summary>
        ///
        public static string WorkOrderSectionWorkOrderInfo { get { return LanguageManager.Instance.Resolve ("WorkOrderSectionWorkOrderInfo", "Work Order"); } }

        ///<summary>Work List Options</summary>
        ///
        public static string WorkOrderSectionOptions { get { return LanguageManager.Instance.Resolve ("WorkOrderSectionOptions", "Options"); } }

        ///<summary>Work List Assigned Users</summary>
        ///
        public static string WorkOrderSectionAssignedTo { get { return LanguageManager.Instance.Resolve ("WorkOrderSectionAssignedTo", "Assigned To"); } }

        ///<summary>Work Order Number</summary>
        ///
        public static string WorkOrderNumber { get { return LanguageManager.Instance.Resolve ("WorkOrderNumber", "WO #"); } }

        //work order perform form title
        public static string WorkPeform_FormName { get { return LanguageManager.Instance.Resolve("WorkPeform_FormName", "Work Details"); } }

        ///<summary>Work Order Type</summary>
        ///
        public static string WorkOrderType { get { return LanguageManager.Instance.Resolve ("WorkOrderType", "Type"); } }

        ///<summary>Work Order Time Worked</summary>
        ///
        public static string WorkOrderTimeWorked { get { return LanguageManager.Instance.Resolve ("WorkOrderTimeWorked", "Time Worked"); } }

        ///<summary>Work Order General Notes</summary>
        ///
        public static string WorkOrderNotes { get { return LanguageManager.Instance.Resolve ("WorkOrderNotes", "General Notes"); } }

        ///<summary>Work Order Parts Used</summary>
        ///
        public static string WorkOrderPartsUsed { get { return LanguageManager.Instance.Resolve ("WorkOrderPartsUsed", "Parts Used"); } }

        /// <summary>
        /// Work Orders Generated that match the same point
        /// </summary>
        public static string WorkOrdersGenerated { get { return LanguageManager.Instance.Resolve("WorkOrdersGenerated", "Work Orders Generated"); } }

        /// <summary>
        /// Work Order Error on load
        /// </summary>
        public static string WorkOrderErrorCouldNotLoad { get { return LanguageManager.Instance.Resolve("WorkOrderErrorCouldNotLoad", "Sorry, we could not load this work order, please contact technical support."); } }

        ///<summary>Work Order Parts Needed</summary>
        ///
        public static string WorkOrderPartsNeeded { get { return LanguageManager.Instance.Resolve ("WorkOrderPartsNeeded", "Parts Needed"); } }

        ///<summary>Work Order Work Inspection, Question Count</summary>
        ///
        public static string WorkOrderInspectionQuestionCount { get { return LanguageManager.Instance.Resolve ("WorkOrderInspectionQuestionCount", "Questions"); } }

        /// <summary>
        /// This is the first half of a message that wraps a scanned value. It has no trailing
        /// space, and Part2 starts without a leading space. A caller composing "You Scanned" + " "
        /// + "A-100" + " " + Part2 must insert both spaces itself to get readable text.
        /// </summary>
        public static string WorkOrderInvalidScanPart1 { get { return LanguageManager.Instance.Resolve ("WorkOrderInvalidScanPart1", "You Scanned"); } }
        /// <summary>
        /// This second half begins in lower case because it continues the sentence Part1 starts. It
        /// closely matches BarCodeNoMatchWorkOrderPartTwo, which says "this work order" rather than
        /// "the work order", but the two are separate keys and change independently.
        /// </summary>
        public static string WorkOrderInvalidScanPart2 { get { return LanguageManager.Instance.Resolve ("WorkOrderInvalidScanPart2", "which does not match the asset on the work order."); } }

        ///<summary>Work Order Created</summary>
        ///
        public static string WorkOrderCreated { get { return LanguageManager.Instance.Resolve ("WorkOrderCreated", "Created"); } }

        ///<summary>Work Order Due Date</summary>
        ///
        public static string WorkOrderDueDate { get { return LanguageManager.Instance.Resolve ("WorkOrderDueDate", "Due"); } }

        ///<summary>Work Order Scheduled</summary>
        ///
        public static string WorkOrderScheduled { get { return LanguageManager.Instance.Resolve ("WorkOrderScheduled", "Scheduled"); } }

        ///<summary>Work Order Description</summary>
        ///
        public static string WorkOrderDescription { get { return LanguageManager.Instance.Resolve ("WorkOrderDescription", "Description"); } }

        ///<summary>Work Order Description PlaceHolder</summary>
        ///
        public static string WorkOrderDescriptionPlaceHolder { get { return LanguageManager.Instance.Resolve ("WorkOrderDescriptionPlaceHolder", "enter new work description"); } }

        
        ///<summary>Work Order Detail PlaceHolder</summary>
        ///
        public static string WorkOrderDetailPlaceHolder { get { return LanguageManager.Instance.Resolve ("WorkOrderDetailPlaceHolder", "enter new work details"); } }


        ///<summary>WorkOrder Details</summary>
        ///
        public static string WorkOrderDetails { get { return LanguageManager.Instance.Resolve ("WorkOrderDetails", "Details"); } }

        ///<summary>WorkOrder Location</summary>
        ///
        public static string WorkOrderLocation { get { return LanguageManager.Instance.Resolve ("WorkOrderLocation", "Location"); } }

        ///<summary>WorkOrder Location Details</summary>
        ///
        public static string WorkOrderLocationDetails { get { return LanguageManager.Instance.Resolve ("WorkOrderLocationDetails", "Location Details"); } }

        ///<summary>WorkOrder Location Details Water Mark</summary>
        ///
        public static string WorkOrderLocationDetailsWaterMark { get { return LanguageManager.Instance.Resolve ("WorkOrderLocationDetailsWaterMark", "Enter Location Details"); } }

        ///<summary>WorkOrder Status</summary>
        ///
        public static string WorkOrderStatus { get { return LanguageManager.Instance.Resolve ("WorkOrderStatus", "Status"); } }

        ///<summary>WorkOrder Priority</summary>
        ///
        public static string WorkOrderPriority { get { return LanguageManager.Instance.Resolve ("WorkOrderPriority", "Priority"); } }

        ///<summary>WorkOrder Classification</summary>
        ///
        public static string WorkOrderClassification { get { return LanguageManager.Instance.Resolve ("WorkOrderClassification", "Classification"); } }

        ///<summary>WorkOrder Select Time Worked</summary>
        ///
        public static string WorkOrderSelectTimeWorked { get { return LanguageManager.Instance.Resolve ("WorkOrderSelectTimeWorked", "Time Worked"); } }

        ///<summary>WorkOrder Time Worked</summary>
        ///
        public static string WorkOrderPleaseEnterTimeWorked { get { return LanguageManager.Instance.Resolve ("WorkOrderPleaseEnterTimeWorked", "Please enter total time worked."); } }

        ///<summary>WorkOrder Must Complete Inspection</summary>
        ///
        public static string WorkOrderMustCloseAllInspections { get { return LanguageManager.Instance.Resolve ("WorkOrderMustCloseAllInspections", "You must complete all inspections to close the work order"); } }
        /// <summary>
        /// This begins a block of work order overview labels, each with its own "WorkOrderOverview"
        /// key. The section header default is upper case. That casing lives in the literal itself;
        /// nothing in this class transforms case, so a translation controls its own capitalisation.
        /// </summary>
        public static string WorkOrderOverviewWOSection { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewWOSection", "WORK ORDER INFO"); } }
        /// <summary>
        /// The default "WO #" duplicates WorkOrderNumber's. The key "WorkOrderOverviewWONumb" is
        /// separate, so the overview can label the number differently from other screens.
        /// </summary>
        public static string WorkOrderOverviewWONumb { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewWONumb", "WO #"); } }
        /// <summary>
        /// The default "Type" matches WorkOrderType's, but this key is "WorkOrderOverviewType". A
        /// translation stored for one key does not cover the other.
        /// </summary>
        public static string WorkOrderOverviewType { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewType", "Type"); } }
        /// <summary>
        /// The short "Due" label resolves from "WorkOrderOverviewDue". It is independent of
        /// WorkOrderDueDate ("Due") and WorkOrderDueDateDisplay ("DUE"), which differ in key and,
        /// for the last, in casing.
        /// </summary>
        public static string WorkOrderOverviewDue { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewDue", "Due"); } }
        /// <summary>
        /// The default "Description" is shared by several properties in this class, including
        /// WorkOrderDescription, RoundPointDescription and AssetDescription. Each one looks up its
        /// own key, so each screen's label is maintained separately.
        /// </summary>
        public static string WorkOrderOverviewDescription { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewDescription", "Description"); } }
        /// <summary>
        /// This is keyed "WorkOrderOverviewDetails". It parallels WorkOrderDetails, both defaulting
        /// to "Details", with separate lookups.
        /// </summary>
        public static string WorkOrderOverviewDetails { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewDetails", "Details"); } }
        /// <summary>
        /// The default "Location" recurs across this class under keys such as CommonLocation,
        /// WorkOrderLocation and RoundPointLocation. This overview label uses
        /// "WorkOrderOverviewLocation" only.
        /// </summary>
        public static string WorkOrderOverviewLocation { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewLocation", "Location"); } }
        /// <summary>
        /// This status label for the overview screen is keyed "WorkOrderOverviewStatus". The status
        /// values themselves, such as Open or Closed, come from the WorkOrderStatus properties, not
        /// from this entry.
        /// </summary>
        public static string WorkOrderOverviewStatus { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewStatus", "Status"); } }
        /// <summary>
        /// This is the priority label, not a priority value. The values resolve from the
        /// WorkOrderPrioirty keys used by the WorkOrderPriority properties, which are separate from
        /// "WorkOrderOverviewPriority".
        /// </summary>
        public static string WorkOrderOverviewPriority { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewPriority", "Priority"); } }
        /// <summary>
        /// This is keyed "WorkOrderOverviewClassification". It mirrors WorkOrderClassification's
        /// default with an independent key.
        /// </summary>
        public static string WorkOrderOverviewClassification { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewClassification", "Classification"); } }
        /// <summary>
        /// This is the "View Photo" action text. It is distinct from the photo list text such as
        /// CommonPhotos and WOANoPhotos, and is resolved on its own.
        /// </summary>
        public static string WorkOrderOverviewViewPhoto { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewViewPhoto", "View Photo"); } }
        /// <summary>
        /// This second overview section header is upper case like "WORK ORDER INFO". Elsewhere,
        /// WorkOrderSectionAssetInfo and RoundPointSectionAssetInfo use title case "Asset
        /// Information" under different keys, so each header's casing is whatever its own key
        /// resolves to.
        /// </summary>
        public static string WorkOrderOverviewAssetSection { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewAssetSection", "ASSET INFORMATION"); } }
        /// <summary>
        /// The default is "Asset Id", with a lower-case "d". AssetId's default is "Asset ID". The
        /// two keys are separate, so any difference in casing between screens comes from these
        /// literals or their translations.
        /// </summary>
        public static string WorkOrderOverviewAssetId { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewAssetId", "Asset Id"); } }
        /// <summary>
        /// This is keyed "WorkOrderOverviewAssetDescription", but the default is the bare word
        /// "Description". The asset context comes from the surrounding section header, not from
        /// this text.
        /// </summary>
        public static string WorkOrderOverviewAssetDescription { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewAssetDescription", "Description"); } }
        /// <summary>
        /// The default "Asset Type" is shared with AssetType and RoundPointAssetType. This overview
        /// copy resolves from its own key.
        /// </summary>
        public static string WorkOrderOverviewAssetType { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewAssetType", "Asset Type"); } }
        /// <summary>
        /// This is keyed "WorkOrderOverviewPointType". It pairs with AssetPointType, which has the
        /// same default under a different key.
        /// </summary>
        public static string WorkOrderOverviewPointType { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewPointType", "Point Type"); } }
        /// <summary>
        /// This "Specifications" label is independent of AssetSpecifications. Both default to the
        /// same English but look up different keys.
        /// </summary>
        public static string WorkOrderOverviewSpecifications { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewSpecifications", "Specifications"); } }
        /// <summary>
        /// This is keyed "WorkOrderOverviewManufacturer". AssetManufacturer carries the same
        /// default under its own key.
        /// </summary>
        public static string WorkOrderOverviewManufacturer { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewManufacturer", "Manufacturer"); } }
        /// <summary>
        /// The overview model label resolves from "WorkOrderOverviewModel". It is separate from
        /// AssetModel.
        /// </summary>
        public static string WorkOrderOverviewModel { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewModel", "Model"); } }
        /// <summary>
        /// This closes the overview block and is keyed "WorkOrderOverviewViewAssetEvaluation". The
        /// evaluation form's own title comes from AssetEvaluation, so the action text and the
        /// screen title can differ.
        /// </summary>
        public static string WorkOrderOverviewViewAssetEvaluation { get { return LanguageManager.Instance.Resolve ("WorkOrderOverviewViewAssetEvaluation", "View Asset Evaluation"); } }

        ///<summary>WorkOrder Filter All Types</summary>
        ///
        public static string WorkOrderFilterAll { get { return LanguageManager.Instance.Resolve ("WorkOrderTypeAll", "All"); } }

        ///<summary>WorkOrder Filter Today</summary>
        ///
        public static string WorkOrderFilterToday { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterToday", "Today"); } }

        ///<summary>WorkOrder Filter Tomorrow</summary>
        ///
        public static string WorkOrderFilterTomorrow { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterTomorrow", "Tomorrow"); } }

        ///<summary>WorkOrder Filter None</summary>
        ///
        public static string WorkOrderFilterNone { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterNone", "No Due Date"); } }

        ///<summary>WorkOrder Filter In Progress</summary>
        ///
        public static string WorkOrderFilterInProgress { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterInProgress", "In Progress"); } }

        ///<summary>WorkOrder Filter Next 7 Days</summary>
        ///
        public static string WorkOrderFilterNext7Days { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterNext7Days", "Next 7 Days"); } }

        ///<summary>WorkOrder Filter Next 14 Days</summary>
        ///
        public static string WorkOrderFilterNext14Days { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterNext14Days", "Next 14 Days"); } }

        ///<summary>WorkOrder Filter Next 30 Days</summary>
        ///
        public static string WorkOrderFilterNext30Days { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterNext30Days", "Next 30 Days"); } }

        ///<summary>WorkOrder Filter Next 90 Days</summary>
        ///
        public static string WorkOrderFilterNext90Days { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterNext90Days", "Next 90 Days"); } }

        ///<summary>WorkOrder Filter Past Due</summary>
        ///
        public static string WorkOrderFilterPastDue { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterPastDue", "Past Due"); } }

        ///<summary>WorkOrder Filter Scheduled</summary>
        ///
        public static string WorkOrderFilterScheduled { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterScheduled", "Scheduled"); } }

        ///<summary>WorkOrder Filter PM</summary>
        ///
        public static string WorkOrderFilterPM { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterPM", "PM"); } }

        ///<summary>WorkOrder Filter Round Scheduled</summary>
        ///
        public static string WorkOrderFilterRS { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterRS", "RS-Round Scheduled"); } }

        ///<summary>WorkOrder Filter Round Unscheduled</summary>
        ///
        public static string WorkOrderFilterRU { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterRU", "RU-Round Unscheduled"); } }

        ///<summary>WorkOrder Filter Scheduled Inspection</summary>
        ///
        public static string WorkOrderFilterSI { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterSI", "SI-Scheduled Inspection"); } }

        ///<summary>WorkOrder Filter Work Unscheduled</summary>
        ///
        public static string WorkOrderFilterWU { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterWU", "WU-Work Unscheduled"); } }

        ///<summary>WorkOrder Filter Work Inspection</summary>
        ///
        public static string WorkOrderFilterWI { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterWI", "WI-Work Inspection"); } }

        ///<summary>WorkOrder Filter Work Request</summary>
        ///
        public static string WorkOrderFilterWR { get { return LanguageManager.Instance.Resolve ("WorkOrderFilterWR", "WR-Work Request"); }}

        ///<summary>WorkOrderStatus Open</summary>
        ///
        public static string WorkOrderStatusOpen { get { return LanguageManager.Instance.Resolve ("WorkOrderStatusOpen", "Open"); } }

        ///<summary>WorkOrderStatus Closed</summary>
        ///
        public static string WorkOrderStatusClosed { get { return LanguageManager.Instance.Resolve ("WorkOrderStatusClosed", "Closed"); }}

        ///<summary>WorkOrder Priority High</summary>
        ///
        public static string WorkOrderPriorityHigh { get { return LanguageManager.Instance.Resolve ("WorkOrderPrioirtyHigh", "High"); } }

        ///<summary>WorkOrder Priority Normal</summary>
        ///
        public static string WorkOrderPriorityNormal { get { return LanguageManager.Instance.Resolve ("WorkOrderPrioirtyNormal", "Normal"); } }

        ///<summary>WorkOrder Priority Life Safety</summary>
        ///
        public static string WorkOrderPriorityLifeSafety { get { return LanguageManager.Instance.Resolve ("WorkOrderPrioirtyLifeSafety", "Life Safety"); } }

        ///<summary>WorkOrder Priority Health Inspector</summary>
        ///
        public static string WorkOrderPriorityHealthInspector { get { return LanguageManager.Instance.Resolve ("WorkOrderPrioirtyHealthInspector", "Health Inspector"); } }
        /// <summary>
        /// This is one of four notification choices that follow, with a "Notification" label at the
        /// end of the group. Each choice is a separate key, and the order in which they appear on
        /// screen is decided by the caller, not here.
        /// </summary>
        public static string WorkOrderNotificationWorkIsClosed { get { return LanguageManager.Instance.Resolve("WorkOrderNotificationWorkIsClosed", "When work order is closed"); } }
        /// <summary>
        /// The default "Never" is keyed "WorkOrderNotificationNever". It is the only property in
        /// this class with that English default, so this key alone supplies the text for that
        /// choice.
        /// </summary>
        public static string WorkOrderNotificationNever { get { return LanguageManager.Instance.Resolve("WorkOrderNotificationNever", "Never"); } }
        /// <summary>
        /// This is keyed "WorkOrderNotificationStatusChanged". Its default is a lower-case phrase,
        /// "Status has changed", styled as an option rather than a heading.
        /// </summary>
        public static string WorkOrderNotificationStatusChanged { get { return LanguageManager.Instance.Resolve("WorkOrderNotificationStatusChanged", "Status has changed"); } }
        /// <summary>
        /// This is the broadest of the four choices, keyed "WorkOrderNotificationAnythingChanged".
        /// It resolves independently of the status-only option above.
        /// </summary>
        public static string WorkOrderNotificationAnythingChanged { get { return LanguageManager.Instance.Resolve("WorkOrderNotificationAnythingChanged", "Anything has changed"); } }
        /// <summary>
        /// This is the heading label for the notification choices, keyed "WorkOrderNotification".
        /// It has no relation in code to the four option keys above beyond sitting next to them.
        /// </summary>
        public static string WorkOrderNotification { get { return LanguageManager.Instance.Resolve("WorkOrderNotification", "Notification"); } }

        ///<summary>WorkOrder WorkOrder Type Question</summary>
        ///
        public static string WorkOrderAddTypeQuestion { get { return LanguageManager.Instance.Resolve ("WorkOrderAddTypeQuestion", "Select what type of work order to add."); } }

        ///<summary>WorkOrder Add Unscheduled</summary>
        ///
        public static string WorkOrderAddUnscheduled { get { return LanguageManager.Instance.Resolve ("WorkOrderAddUnscheduled", "Unscheduled Work"); } }

        ///<summary>WorkOrder Add Unscheduled Round</summary>
        ///
        public static string WorkOrderAddUnscheduledRound { get { return LanguageManager.Instance.Resolve ("WorkOrderAddUnscheduledRound", "Unscheduled Round"); } }

        ///<summary>WorkOrder Add Work Request</summary>
        ///
        public static string WorkOrderAddWorkRequest { get { return LanguageManager.Instance.Resolve ("WorkOrderAddWorkRequest", "Work Request"); } }

        ///<summary>WorkOrder Due Date Display</summary>
        ///
        public static string WorkOrderDueDateDisplay { get { return LanguageManager.Instance.Resolve ("WorkOrderDueDateDisplay", "DUE"); } }

        ///<summary>WorkOrder No Due Date Display</summary>
        ///
        public static string WorkOrderNoDueDate { get { return LanguageManager.Instance.Resolve ("WorkOrderNoDueDate", "No Due Date"); } }

        ///<summary>WorkOrder No Creation Date Display</summary>
        ///
        public static string WorkOrderNoCreationDate { get { return LanguageManager.Instance.Resolve ("WorkOrderNoCreationDate", "No Creation Date"); } }

        ///<summary>WorkOrder No Assets Display</summary>
        ///
        public static string WorkOrderNoAssets { get { return LanguageManager.Instance.Resolve ("WorkOrderNoAssets", "There are not any assets on this round."); } }

        ///<summary>WorkOrder No Work Items</summary>
        ///
        public static string WorkOrderNoWorkItems { get { return LanguageManager.Instance.Resolve ("WorkOrderNoWorkItems", "No Work Items"); } }

        ///<summary>WorkOrder To Show My Request only</summary>
        public static string WorkOrderOnlyShowMyRequests { get { return LanguageManager.Instance.Resolve ("WorkOrderOnlyShowMyRequests", "Only Show My Requests"); } }

        ///<summary>Scan Options title</summary>
        public static string ScanOptions { get { return LanguageManager.Instance.Resolve ("ScanOptions", "Scan Options"); } }

        ///<summary>Menu for edit asset</summary>
        ///
        public static string AssetMenuEditAsset { get { return LanguageManager.Instance.Resolve ("AssetMenuEditAsset", "Edit Asset"); } }

        ///<summary>Menu for open work</summary>
        ///
        public static string AssetMenuOpenWork { get { return LanguageManager.Instance.Resolve ("AssetMenuOpenWork", "Open Work"); } }

        ///<summary>Menu for work history</summary>
        ///
        public static string AssetMenuWorkHistory { get { return LanguageManager.Instance.Resolve ("AssetMenuWorkHistory", "Work History"); } }

        ///<summary>Menu for add work order</summary>
        ///
        public static string AssetMenuAddWorkOrder { get { return LanguageManager.Instance.Resolve ("AssetMenuAddWorkOrder", "Add Work Order"); } }

        ///<summary>Singular Asset</summary>
        ///
        public static string Asset { get { return LanguageManager.Instance.Resolve ("Asset", "Asset"); } }

        ///<summary>Asset Detail Form</summary>
        ///
        public static string AssetSummary { get { return LanguageManager.Instance.Resolve ("AssetSummary", "Asset Summary"); } }

        ///<summary> Assets form title </summary>
        /// 
        public static string AssetDetails { get { return LanguageManager.Instance.Resolve ("AssetDetails", "Asset Details"); } }

        /// <summary>
        /// The default "Assets" matches AssetsScreenName further down, but the keys differ
        /// ("Assets" vs "AssetsScreenName"). A title and a screen name can therefore be translated
        /// differently.
        /// </summary>
        public static string Assets { get { return LanguageManager.Instance.Resolve ("Assets", "Assets"); } }

        ///<summary>Asset Evaluation Form Name</summary>
        ///
        public static string AssetEvaluation { get { return LanguageManager.Instance.Resolve ("AssetEvaluation", "Asset Evaluation"); } }

        ///<summary>Assets OpenInspections Evaluation Form</summary>
        ///
        public static string AssetCompleteEvaluation { get { return LanguageManager.Instance.Resolve ("AssetCompleteEvaluation", "Asset Complete Evaluation"); } }

        ///<summary>Assets OpenInspections Location</summary>
        ///
        public static string AssetsLocation { get { return LanguageManager.Instance.Resolve ("AssetsLocation", "Location"); } }

        ///<summary>Asset Evaluation Comments</summary>
        ///
        public static string AssetsComments { get { return LanguageManager.Instance.Resolve ("AssetsComments", "Comments"); } }

        ///<summary>Asset Condition</summary>
        ///
        public static string AssetsCondition { get { return LanguageManager.Instance.Resolve ("AssetsCondition", "Condition"); } }

        ///<summary>Assets</summary>
        ///
        public static string AssetsScreenName { get { return LanguageManager.Instance.Resolve ("AssetsScreenName", "Assets"); } }

        ///<summary>Scan Asset</summary>
        ///
        public static string AssetsScanAsset { get { return LanguageManager.Instance.Resolve ("AssetsScanAsset", "Scan Asset"); } }

        ///<summary>Asset Details</summary>
        ///
        public static string AssetsAssetDetails { get { return LanguageManager.Instance.Resolve ("AssetsAssetDetails", "Asset Details"); } }

        ///<summary>Total Count</summary>
        ///
        public static string AssetsTotalCount { get { return LanguageManager.Instance.Resolve ("AssetsTotalCount", "Total Count: "); } }

        ///<summary>No assets found</summary>
        ///
        public static string AssetsNoAssetsFound { get { return LanguageManager.Instance.Resolve ("AssetsNoAssetsFound", "No assets found for: "); } }

        ///<summary>Assets Description</summary>
        ///
        public static string AssetsDescription { get { return LanguageManager.Instance.Resolve ("AssetsDescription", "Asset Description"); } }

        ///<summary>Invalid Asset</summary>
        ///
        public static string AssetInvalid { get { return LanguageManager.Instance.Resolve ("AssetInvalid", "Invalid Asset"); } }

        ///<summary>Asset Id</summary>
        ///
        public static string AssetId { get { return LanguageManager.Instance.Resolve ("AssetId", "Asset ID"); } }

        ///<summary>Asset Description</summary>
        ///
        public static string AssetDescription { get { return LanguageManager.Instance.Resolve ("AssetDescription", "Description"); } }

        ///<summary>Asset Type</summary>
        ///
        public static string AssetType { get { return LanguageManager.Instance.Resolve ("AssetType", "Asset Type"); } }

        ///<summary>Point Type</summary>
        ///
        public static string AssetPointType { get { return LanguageManager.Instance.Resolve ("AssetPointType", "Point Type"); } }

        ///<summary>Asset Specifications</summary>
        ///
        public static string AssetSpecifications { get { return LanguageManager.Instance.Resolve ("AssetSpecifications", "Specifications"); } }

        ///<summary>Asset Manufacturer</summary>
        ///
        public static string AssetManufacturer { get { return LanguageManager.Instance.Resolve ("AssetManufacturer", "Manufacturer"); } }

        ///<summary>Asset Model</summary>
        ///
        public static string AssetModel { get { return LanguageManager.Instance.Resolve ("AssetModel", "Model"); } }

        ///<summary>Asset Condition Excellent</summary>
        ///
        public static string AssetConditionExcellent { get { return LanguageManager.Instance.Resolve ("AssetConditionExcellent", "Excellent"); } }

        ///<summary>Asset Condition Fair</summary>
        ///
        public static string AssetConditionFair { get { return LanguageManager.Instance.Resolve ("AssetConditionFair", "Fair"); } }

        ///<summary>Asset Condition Good</summary>
        ///
        public static string AssetConditionGood { get { return LanguageManager.Instance.Resolve ("AssetConditionGood", "Good"); } }

        ///<summary>Asset Condition Poor</summary>
        ///
        public static string AssetConditionPoor { get { return LanguageManager.Instance.Resolve ("AssetConditionPoor", "Poor"); } }

        ///<summary>Asset Condition Unrepairable</summary>
        ///
        public static string AssetConditionUnrepairable { get { return LanguageManager.Instance.Resolve ("AssetConditionUnrepairable", "Unrepairable"); } }

        ///<summary>Barcode Result</summary>
        ///
        public static string BarCodeResult { get { return LanguageManager.Instance.Resolve ("BarCodeResult", "Barcode Result"); } }

        ///<summary>Barcode Portrait</summary>
        ///
        public static string BarCodePortraitOnly { get { return LanguageManager.Instance.Resolve ("BarCodePortraitOnly", "Barcode scanning is only supported in portrait mode."); } }

        ///<summary>barcode auto scan</summary>
        ///
        public static string BarCodeAutoScan { get { return LanguageManager.Instance.Resolve ("BarCodeAutoScan", "Barcode / QR Code will automatically scan"); } }

        ///<summary>barcode button text scan</summary>
        ///
        public static string BarCodeScan { get { return LanguageManager.Instance.Resolve ("BarCodeScan", "Scan"); } }

        ///<summary>barcode button text match</summary>
        ///
        public static string BarCodeMatch { get { return LanguageManager.Instance.Resolve ("BarCodeMatch", "Match"); } }

        ///<summary>barcode no match button text</summary>
        ///
        public static string BarCodeNoMatch { get { return LanguageManager.Instance.Resolve ("BarCodeNoMatch", "not found."); } }

        ///<summary>Barcode start scan</summary>
        ///
        public static string BarCodeStartScan { get { return LanguageManager.Instance.Resolve ("BarCodeStartScan", "Start Scan"); } }

        ///<summary>Barcode end scan</summary>
        ///
        public static string BarCodeScanEnd { get { return LanguageManager.Instance.Resolve ("BarCodeScanEnd", "Scan End"); } }

        ///<summary>Barcode Scan Match</summary>
        ///
        public static string BarCodeScanMatch { get { return LanguageManager.Instance.Resolve ("BarCodeScanMatch", "Match"); } }

        ///<summary>Barcode Unable</summary>
        ///
        public static string BarCodeUnable { get { return LanguageManager.Instance.Resolve ("BarCodeUnable", "Unable"); } }

        ///<summary>Barcode Scanned</summary>
        ///
        public static string BarCodeScanned { get { return LanguageManager.Instance.Resolve ("BarCodeScanned", "Scanned"); } }

        ///<summary>Barcode unable to scan</summary>
        public static string BarCodeUnableToScan { get { return LanguageManager.Instance.Resolve ("BarCodeUnableToScan", "Unable To Scan"); } }

        ///<summary>Barcode Error</summary>
        ///
        public static string BarCodeError { get { return LanguageManager.Instance.Resolve ("BarCodeError", "Sorry...the scanner had an issue."); } }

        ///<summary>Work Order Barcode doesn't match message 1</summary>
        ///
        public static string BarCodeNoMatchWorkOrderPartOne { get { return LanguageManager.Instance.Resolve ("BarCodeNoMatchWorkOrderPartOne", "You scanned"); } }

        ///<summary>Work Order Barcode doesn't match message 2</summary>
        ///
        public static string BarCodeNoMatchWorkOrderPartTwo { get { return LanguageManager.Instance.Resolve ("BarCodeNoMatchWorkOrderPartTwo", "which does not match the asset on this work order."); } }

        ///<summary>Outbox title</summary>
        ///
        public static string OutboxTitle { get { return LanguageManager.Instance.Resolve ("OutboxTitle", "Outbox"); } }

        ///<summary>Audit Trail title</summary>
        ///
        public static string AuditTrailTitle { get { return LanguageManager.Instance.Resolve ("AuditTrailTitle", "Audit Trail"); } }

        ///<summary>Audit trail details title</summary>
        ///
        public static string AuditTrailDetailTitle { get { return LanguageManager.Instance.Resolve ("AuditTrailDetailTitle", "Audit Trail Detail"); } }
		///<summary>Sync history title</summary>
		///
		public static string SyncHistoryTitle { get { return LanguageManager.Instance.Resolve ("SyncHistoryTitle", "Sync History"); } }

        //<summary>Sync history details</summary>
        //
        public static string SyncHistoryDetailsTitle { get { return LanguageManager.Instance.Resolve("SyncHistoryDetailsTitle", "Sync Details"); } }

		///<summary>Sync Last Refreshed</summary>
		///
		public static string SyncStatusLastRefreshed { get { return LanguageManager.Instance.Resolve ("SyncStatusLastRefreshed", "Last Refreshed"); } }

		///<summary>Sync A few seconds ago</summary>
		///
		public static string SyncStatusAFewSeconds { get { return LanguageManager.Instance.Resolve ("SyncStatusAFewSeconds", "A few seconds ago"); } }

		///<summary>Sync seconds ago</summary>
		///
		public static string SyncStatusSeconds { get { return LanguageManager.Instance.Resolve ("SyncStatusSeconds", "seconds ago"); } }

		///<summary>Sync minute(s) ago</summary>
		///
		public static string SyncStatusMinutes { get { return LanguageManager.Instance.Resolve ("SyncStatusMinutes", "minute(s) ago"); } }
		/// <summary>
		/// This begins the sync dashboard labels. The default "Sync Dashboard" is also
		/// LeftMenuSyncDashboard's default, so the menu entry and the dashboard title share wording
		/// but not a key.
		/// </summary>
		public static string SyncDashboardTitle { get { return LanguageManager.Instance.Resolve ("SyncDashboardTitle", "Sync Dashboard"); } }

		/// <summary>
		/// The default "Refresh Data" matches LeftMenuRefresh, whose key is "LeftMenuRefreshData".
		/// This one looks up "SyncDashboardRefreshData", so the two are translated separately.
		/// </summary>
		public static string SyncDashboardRefreshData { get { return LanguageManager.Instance.Resolve ("SyncDashboardRefreshData", "Refresh Data"); } }

		/// <summary>
		/// This is keyed "SyncDashboardClearResync". The English default spells out "Clear and
		/// Resync" in full, with no abbreviation for a translation to expand.
		/// </summary>
		public static string SyncDashboardClearResync { get { return LanguageManager.Instance.Resolve ("SyncDashboardClearResync", "Clear and Resync"); } }
		/// <summary>
		/// "Never Synced" resolves from its own key. Which of this and SyncDashboardLastRefreshed
		/// is shown depends on the caller; nothing here chooses between them.
		/// </summary>
		public static string SyncDashboardNeverSynced { get { return LanguageManager.Instance.Resolve ("SyncDashboardNeverSynced", "Never Synced"); } }
		/// <summary>
		/// The default "Last Refreshed" is also SyncStatusLastRefreshed's. The two keys differ, so
		/// the dashboard and the status line can word this separately.
		/// </summary>
		public static string SyncDashboardLastRefreshed { get { return LanguageManager.Instance.Resolve ("SyncDashboardLastRefreshed", "Last Refreshed"); } }
		/// <summary>
		/// This is keyed "SyncDashboardSyncStatus". It is a label only; the relative-time texts
		/// such as SyncStatusMinutes are separate properties.
		/// </summary>
		public static string SyncDashboardSyncStatus { get { return LanguageManager.Instance.Resolve ("SyncDashboardSyncStatus", "Sync Status"); } }
		/// <summary>
		/// The default "Sync History" equals SyncHistoryTitle's. This dashboard entry looks up
		/// "SyncDashboardSyncHistory" instead.
		/// </summary>
		public static string SyncDashboardSyncHistory { get { return LanguageManager.Instance.Resolve ("SyncDashboardSyncHistory", "Sync History"); } }
		/// <summary>
		/// This is keyed "SyncDashboardAuditTrail". It is separate from AuditTrailTitle, which
		/// carries the same English under "AuditTrailTitle".
		/// </summary>
		public static string SyncDashboardAuditTrail { get { return LanguageManager.Instance.Resolve ("SyncDashboardAuditTrail", "Audit Trail"); } }
		/// <summary>
		/// The "Server Log" entry resolves from "SyncDashboardServerLog". Its detail screen label
		/// is SyncDashboardServerLogDetail, which has its own key.
		/// </summary>
		public static string SyncDashboardServerLog { get { return LanguageManager.Instance.Resolve ("SyncDashboardServerLog", "Server Log"); } }

		///<summary>Sync Dashboard Server Log Detail</summary>
        ///
        public static string SyncDashboardServerLogDetail { get { return LanguageManager.Instance.Resolve ("SyncDashboardServerLogDetail", "Server Log Detail"); } }

        ///<summary>
        ///Sync Dashboard outbox count
        ///</summary>
        public static string SyncDashboardOutboxCount
        {
			// The getter is spread over several lines, but it behaves like every other property
			// here: one Resolve call per read with the key "SyncDashboardOutboxCount". Despite the
			// key's name, the default "Outbox" holds no count, so any number shown beside it has
			// to be added by the caller.
			get { return LanguageManager.Instance.Resolve ("SyncDashboardOutboxCount", "Outbox"); }
        }


        #region LockOutTagOut

        /// <summary>
        /// This starts the lockout-tagout group. The title default reads "Safety Information",
        /// while the key is "LotoTitle". Stored translations are found by the key, not by the
        /// English wording.
        /// </summary>
        public static string LotoTitle { get { return LanguageManager.Instance.Resolve("LotoTitle", "Safety Information"); } }
        /// <summary>
        /// The default is singular, "Safety Group", though the property and key are plural
        /// "LotoSafetyGroups". The text shown is the literal or its translation, not anything
        /// derived from the name.
        /// </summary>
        public static string LotoSafetyGroups { get { return LanguageManager.Instance.Resolve("LotoSafetyGroups", "Safety Group"); } }
        /// <summary>
        /// This is keyed "LotoSafetyNotes". It is distinct from the general notes labels such as
        /// CommonNotes and RoundPointSectionNotes, so asset safety notes can carry their own
        /// wording.
        /// </summary>
        public static string LotoSafetyNotes { get { return LanguageManager.Instance.Resolve("LotoSafetyNotes", "Asset Safety Notes"); } }

        #endregion LockOutTagOut

		#region NewRequest

		///<summary>Date needed entry header text</summary>
        ///
        public static string NewRequestDateNeeded { get { return LanguageManager.Instance.Resolve ("NewRequestDateNeeded", "Date Needed"); } }

        ///<summary>New Request</summary>
        ///
        public static string NewRequestNewRequest { get { return LanguageManager.Instance.Resolve ("NewRequestNewRequest", "New Request"); } }

        ///<summary>Unscheduled Work</summary>
        ///
        public static string NewRequestUnscheduledWork { get { return LanguageManager.Instance.Resolve ("NewRequestUnscheduledWork", "Unscheduled Work"); } }

        ///<summary>Location Detail title</summary>
        ///
        public static string NewRequestLocationDetail { get { return LanguageManager.Instance.Resolve ("NewRequestLocationDetail", "Location Detail"); } }

        ///<summary>Description for unscheduled work</summary>
        ///
        public static string NewRequestDescription { get { return LanguageManager.Instance.Resolve ("NewRequestDescription", "DESCRIPTION"); } }

        ///<summary>Detail for unscheduled work</summary>
        ///
        public static string NewRequestDetail { get { return LanguageManager.Instance.Resolve ("NewRequestDetail", "DETAIL"); } }

        ///<summary>Requester</summary>
        public static string NewRequestRequester { get { return LanguageManager.Instance.Resolve ("NewRequestRequester", "Requester"); } }

        ///<summary>New Work for Work Manager Email Address</summary>
        public static string NewWorkWMEmailAddress { get { return LanguageManager.Instance.Resolve ("NewWorkWMEmailAddress", "Email Address"); } }

        ///<summary>New Work for Work Manager Name</summary>
        public static string NewWorkWMName { get { return LanguageManager.Instance.Resolve ("NewWorkWMName", "Your Name"); } }

        ///<summary>New Work for Work Manager Phone</summary>
        public static string NewWorkWMPhone { get { return LanguageManager.Instance.Resolve ("NewWorkWMPhone", "Phone Number"); } }

        ///<summary>New Work for Work Manager Location</summary>
        public static string NewWorkWMLocationDetails { get { return LanguageManager.Instance.Resolve ("NewWorkWMLocationDetails", "Location"); } }

        ///<summary>New Work for Work Manager Downloading Image</summary>
        public static string DownloadingImagePleaseWait { get { return LanguageManager.Instance.Resolve ("DownloadingImagePleaseWait", "Downloading Image, Please Wait"); } }

        ///<summary>Cannot Save Work as missing Description</summary>
        public static string NewWorkMissingDescription { get { return LanguageManager.Instance.Resolve ("NewWorkMissingDescription", "Please enter valid description"); } }

        ///<summary>Cannot Save Work as missing location</summary>
        public static string NewWorkMissingLocation { get { return LanguageManager.Instance.Resolve ("NewWorkMissingLocation", "Please select a valid location"); } }

        ///<summary>Cannot Save Work as missing requester name</summary>
        public static string NewWorkMissingRequesterName { get { return LanguageManager.Instance.Resolve ("NewWorkMissingRequesterName", "Please enter Requester Name"); } }

        ///<summary>Cannot Save Work as missing requester phone</summary>
        public static string NewWorkMissingRequesterPhone { get { return LanguageManager.Instance.Resolve ("NewWorkMissingRequesterPhone", "Please enter Requester Phone"); } }

        ///<summary>Cannot Save Work as missing requester email</summary>
        public static string NewWorkMissingRequesterEmail { get { return LanguageManager.Instance.Resolve ("NewWorkMissingRequesterEmail", "Please enter Requester Email"); } }

        ///<summary>Cannot Save Work as missing invalid requester email</summary>
        public static string NewWorkMissingRequesterInvalidEmail { get { return LanguageManager.Instance.Resolve ("NewWorkMissingRequesterInvalidEmail", "Please enter a valid Requester Email"); } }

        /// <summary>Inspection Filter All</summary>
        ///
        public static string InspectionViewFilterAll { get { return LanguageManager.Instance.Resolve ("InspectionViewFilterAll", "All"); } }

        /// <summary>Inspection Filter Done</summary>
        ///
        public static string InspectionViewFilterDone { get { return LanguageManager.Instance.Resolve ("InspectionViewFilterDone", "Done"); } }

        /// <summary>Inspection Filter Not Done</summary>
        ///
        public static string InspectionViewFilterNotDone { get { return LanguageManager.Instance.Resolve ("InspectionViewFilterNotDone", "Not Done"); } }

        /// <summary>New Work Request</summary>
        ///
        public static string NewRequest { get { return LanguageManager.Instance.Resolve ("NewRequest", "New Request"); } }

        ///<summary>New Work for Work Manager Photo Taken Info</summary>
        public static string NewWorkPhotoTaken { get { return LanguageManager.Instance.Resolve ("NewWorkPhotoTaken", "Photo Taken"); } }

        ///<summary>Lock out/Tag out completed question</summary>
        public static string LotoWasCompletedQuestion { get { return LanguageManager.Instance.Resolve ("LotoWasCompletedQuestion", "Lock out/Tag out procedure completed?"); } }

        #endregion NewRequest

        #region Locations View
        /// <summary>
        /// This is the text for the case where no location is set, keyed "LocationNonSpecified". It
        /// is separate from LocationNotAvailable below, which covers a search that finds nothing.
        /// </summary>
        public static string LocationNonSpecified { get { return LanguageManager.Instance.Resolve("LocationNonSpecified", "No Location Specified"); } }
        /// <summary>
        /// The default ends in ": " so a search term appended directly reads naturally; with
        /// "Boiler" the result is "No locations found for: Boiler". A translation stored under this
        /// key needs the same trailing separator for that to hold.
        /// </summary>
        public static string LocationNotAvailable { get { return LanguageManager.Instance.Resolve("LocationNotAvailable", "No locations found for: "); } }
        #endregion Locations View

        #region LogBook

        /// <summary>LogBook Title</summary>
        public static string LogBook { get { return LanguageManager.Instance.Resolve("LogBook", "Log Book"); } }

        /// <summary>LogBook Entry Title</summary>
        public static string LogBookEntry { get { return LanguageManager.Instance.Resolve("LogBookEntry", "Log Book Entry"); } }
        #endregion LogBook

        /// <summary>
        /// This begins the validation messages, each with its own key. Their defaults overlap with
        /// the NewWorkMissing messages above, for example on description, but the two sets are
        /// keyed separately and change independently.
        /// </summary>
        public static string ValidationDescriptionRequired { get { return LanguageManager.Instance.Resolve("ValidationDescriptionRequired", "Description Is Required"); } }
        /// <summary>
        /// This is keyed "ValidationDetailsRequired". It is the only validation entry for details;
        /// NewRequestDetail supplies the field heading, not this message.
        /// </summary>
        public static string ValidationDetailsRequired { get { return LanguageManager.Instance.Resolve("ValidationDetailsRequired","Details are Required"); } }
        /// <summary>
        /// The property says Name, but the default reads "Requester is Required". The key
        /// "ValidationNameIsRequired" is what the lookup uses, and the English wording is
        /// independent of the property name.
        /// </summary>
        public static string ValidationNameIsRequired { get { return LanguageManager.Instance.Resolve("ValidationNameIsRequired","Requester is Required"); } }
        /// <summary>
        /// This is keyed "ValidationPhoneIsRequired". It parallels NewWorkMissingRequesterPhone,
        /// which is worded as a request rather than a rule.
        /// </summary>
        public static string ValidationPhoneIsRequired { get { return LanguageManager.Instance.Resolve("ValidationPhoneIsRequired","Phone Number is Required"); } }
        /// <summary>
        /// This is the missing-email message. The separate ValidationInvalidEmailAddress below
        /// covers a malformed address, so callers choose between the two; this class does no email
        /// checking itself.
        /// </summary>
        public static string ValidationEmailIsRequired { get { return LanguageManager.Instance.Resolve("ValidationEmailIsRequired","Email Address is Required"); } }
        /// <summary>
        /// This is keyed "ValidationInvalidEmailAddress". It is the counterpart to
        /// NewWorkMissingRequesterInvalidEmail, with its own lookup.
        /// </summary>
        public static string ValidationInvalidEmailAddress { get { return LanguageManager.Instance.Resolve("ValidationInvalidEmailAddress","Invalid Email Address"); } }
        /// <summary>
        /// "Location is Required" resolves from "ValidationLocationIsRequired". It is distinct from
        /// the either-or message on the next property.
        /// </summary>
        public static string ValidationLocationIsRequired { get { return LanguageManager.Instance.Resolve("ValidationLocationIsRequired","Location is Required"); } }
        /// <summary>
        /// The key is "ValidationLocationOrDescriptionIsRequired", while the property name and the
        /// English default speak of Location Details. Stored translations must be filed under that
        /// exact key. Renaming the literal to match the property would orphan existing entries.
        /// </summary>
        public static string ValidationLocationOrDetailsIsRequired { get { return LanguageManager.Instance.Resolve("ValidationLocationOrDescriptionIsRequired","Location or Location Details are Required"); } }

        /// <summary>
        /// This is keyed "ValidationDateNeededIsRequired". The matching field heading is
        /// NewRequestDateNeeded, which is looked up separately.
        /// </summary>
        public static string ValidationDateNeededIsRequired { get { return LanguageManager.Instance.Resolve("ValidationDateNeededIsRequired", "Date Needed is Required"); } }
        /// <summary>
        /// This is a wait message for uploads. It is the counterpart to DownloadingImagePleaseWait,
        /// and the two are separate keys with slightly different punctuation in their defaults.
        /// </summary>
        public static string UploadingPicturePleaseWait { get { return LanguageManager.Instance.Resolve("UploadingPicturePleaseWait", "Uploading Picture, Please Wait."); } }

        /// <summary>
        /// string holder class to keep track of English String value, resource value from database
        /// </summary>
        public class TranslationValue
        {
            /// <summary>
            /// The constructor is empty, so both string properties start as null. A caller reading
            /// English or Value before assigning it gets null, not an empty string.
            /// </summary>
            public TranslationValue()
            {
            }

            /// <summary>
            /// This settable string holds English text. Nothing in this class reads or writes it,
            /// so its content is whatever the code that creates the instance assigns.
            /// </summary>
            public string English { get; set; }
            /// <summary>
            /// This settable string holds the resolved text, per the class summary. Like English,
            /// it has no initializer and stays null until assigned.
            /// </summary>
            public string Value { get; set; }
        }
    }
}
