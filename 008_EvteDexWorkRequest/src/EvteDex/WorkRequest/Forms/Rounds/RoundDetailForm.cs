/*
 * Builds the detail screen for a round: a top bar with previous, next and stop buttons, a four-tab
 * bottom bar, and a set of sections on one root whose visibility the view model switches per tab.
 * The lifecycle overrides split the work. SetOptions adds the top-bar buttons, CreateForm builds
 * and nests every element, and CreateBindings wires those same fields to RoundDetailViewModel.
 * CreateBindings therefore depends on both earlier methods having assigned every field. Tab taps,
 * button taps and list selection reach the view model only through commands. Values and visibility
 * flow back through one-way bindings, except the editable notes and time worked.
 */
using ZenleLin.Core.Elements;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.Forms.Rounds.ListRows;
using EvteDex.WorkRequest.ViewModels.Rounds;
using ZenleLin.Models.Rounds.ReadOnlyViews;

namespace EvteDex.WorkRequest.Forms.Rounds
{
	/// <summary>
	/// Holds references to every element so that CreateBindings can attach them after CreateForm
	/// has created and placed them; the form keeps no data of its own.
	/// </summary>
	public class RoundDetailForm : QuaralinForm
	{
        /// <summary>
        /// Bottom-bar tabs, created in CreateForm. Each one's TabSelectedCommand is bound to a
        /// view-model command, and that command decides which sections become visible.
        /// </summary>
        private IQuaralinBottomTabBarItem _scanAssetTabItem;
        private IQuaralinBottomTabBarItem _assetTabItem;
        private IQuaralinBottomTabBarItem _reviewTabItem;
        private IQuaralinBottomTabBarItem _summaryTabItem;
        
        /// <summary>
        /// The scan section and the summary section; their IsVisible is bound to AssetTabVisible
        /// and SummaryTabVisible respectively.
        /// </summary>
        private IQuaralinSection _assetScanSection;
        private IQuaralinSection _summaryTabSection;

        /// <summary>
        /// The row showing the round's total asset count and the current point's scan status, plus
        /// the button that starts a scan.
        /// </summary>
        private IQuaralinStringElement _assetTotalRoundAssets;
        private IQuaralinStringElement _assetStatus;
        private IQuaralinButtonElement _scanNowButton;

        /// <summary>
        /// Read-only details of the current asset, all filled from RoundHistoryDisplay.
        /// </summary>
        private IQuaralinSection _assetInfoSection;
        private IQuaralinStringElement _assetId;
        private IQuaralinStringElement _assetType;
        private IQuaralinStringElement _assetDescription;
        private IQuaralinStringElement _assetLocation;

        /// <summary>
        /// Nav element whose tap runs RoundInspectionCommand and whose value shows the inspection
        /// description.
        /// </summary>
        private IQuaralinSection _inspectionSection;
        private IQuaralinNavElement _inspectionButton;

        private IQuaralinSection _notesSection;
        private IQuaralinMultiLineEditElement _notes;

        /// <summary>
        /// Review-tab list of RoundHistoryDetailsDisplay items, drawn with RoundHistoryListRow; it
        /// sits outside Root.
        /// </summary>
        private IQuaralinList<RoundHistoryDetailsDisplay> _roundList;

        /// <summary>
        /// Summary counters and actions; both _stopButton and the top-bar _done run DoneCommand.
        /// </summary>
        private IQuaralinStringElement _summaryRemaining;
        private IQuaralinStringElement _summaryScanned;
        private IQuaralinStringElement _summaryUnable;
        private IQuaralinStringElement _summaryOffRound;
        private IQuaralinButtonElement _deleteRound;
        private IQuaralinButtonElement _stopButton;
        private IQuaralinButtonElement _firstMissedButton;

        /// <summary>
        /// Action section on the summary tab: time worked plus navigation to notes and parts, each
        /// showing a count value.
        /// </summary>
        private IQuaralinSection _summaryNotesSection;
        private IQuaralinTimePickerElement _timePicker;
        private IQuaralinNavElement _generalNotes;
        private IQuaralinNavElement _partsNeeded;
        private IQuaralinNavElement _partsUsed;

        /// <summary>
        /// Top-bar buttons; their visibility and taps are both bound, so the view model decides
        /// which of them appear at each point.
        /// </summary>
        private IQuaralinTopNavButton _prev;
        private IQuaralinTopNavButton _next;
        private IQuaralinTopNavButton _done;

        /// <summary>
        /// Left empty: all elements are built in CreateForm rather than at construction.
        /// </summary>
        public RoundDetailForm()
		{
		}
        
        /// <summary>
        /// Adds the top-bar buttons after the base options are applied, so CreateBindings can bind
        /// them.
        /// </summary>
        public override void SetOptions()
        {
            base.SetOptions();
            _prev = AddLeftTopImageButton("BackArrowNew");
            _next = AddRightTopImageButton("ForwardArrow");
            _done = AddRightTopTextButton(LanguageResources.CommonStop);
            // Pairs with the SyncStatusElement bindings at the end of CreateBindings.
            HasSyncStatus = true;
        }

        public override void CreateForm()
        {
            // Set before the tab items are added; the four AddTabBarItem calls define the tab
            // order scan, asset, review, summary, which is the order CurrentTabIndex refers to.
            HasBottomLinks = true;
            _scanAssetTabItem = AddTabBarItem(LanguageResources.AssetsScanAsset, "RoundsScan");
            _assetTabItem = AddTabBarItem(LanguageResources.Asset, "RoundsAsset");
            _reviewTabItem = AddTabBarItem(LanguageResources.RoundList, "RoundsReview");
            _summaryTabItem = AddTabBarItem(LanguageResources.RoundSummaryTitle, "RoundsSummary");

            // The scan section lays out a total-assets row, a status row and a Scan Now button;
            // its visibility follows the asset tab, not a separate scan flag.
            _assetScanSection = ElementFactory.CreateSection(LanguageResources.BarCodeScan);

            _assetTotalRoundAssets = ElementFactory.CreateStringElement(LanguageResources.Asset);
            // Horizontal orientation with right alignment places the count beside its caption; the
            // four summary counters below use the same layout.
            _assetTotalRoundAssets.Orientation = OrientationTypes.Horizontal;
            _assetTotalRoundAssets.Alignment = AlignmentTypes.Right;

            _assetStatus = ElementFactory.CreateStringElement(LanguageResources.RoundPointStatus);

            _scanNowButton = ElementFactory.CreateButtonElement(LanguageResources.AssetsScanAsset);

            _assetScanSection.Add(_assetTotalRoundAssets);
            _assetScanSection.Add(_assetStatus);
            _assetScanSection.Add(_scanNowButton);

            _assetInfoSection = ElementFactory.CreateSection(LanguageResources.RoundPointSectionAssetInfo);

            _assetId = ElementFactory.CreateStringElement(LanguageResources.AssetId);
            _assetDescription = ElementFactory.CreateStringElement(LanguageResources.AssetDescription);
            _assetType = ElementFactory.CreateStringElement(LanguageResources.AssetType);
            _assetLocation = ElementFactory.CreateStringElement(LanguageResources.AssetsLocation);

            // Display order comes from these Add calls, not from the creation order above: ID,
            // type, description, location.
            _assetInfoSection.Add(_assetId);
            _assetInfoSection.Add(_assetType);
            _assetInfoSection.Add(_assetDescription);
            _assetInfoSection.Add(_assetLocation);

            _inspectionSection = ElementFactory.CreateSection(LanguageResources.Inspection);
            // Its caption is hidden on the next line, so only the bound inspection description
            // appears in the row.
            _inspectionButton = ElementFactory.CreateNavElement("XXXX");
            _inspectionButton.CaptionVisible = false;
            _inspectionSection.Add(_inspectionButton);

            _notesSection = ElementFactory.CreateSection(LanguageResources.RoundPointSectionNotes);
            // Created with an empty caption that is also hidden, so the section title is the only
            // label above the notes text.
            _notes = ElementFactory.CreateMultiLineEditElement(string.Empty);
            _notes.CaptionVisible = false;

            _notesSection.Add(_notes);

            // The list is created here but added after Root is built, through
            // AddQuaralinListElement instead of Root.Add.
            _roundList = ElementFactory.CreateList<RoundHistoryDetailsDisplay, RoundHistoryListRow>();

            // Created without a title, unlike the other sections, so the counter rows appear
            // directly under the tab.
            _summaryTabSection = ElementFactory.CreateSection();
            _summaryRemaining = ElementFactory.CreateStringElement(LanguageResources.RoundSummaryRemaining);
            _summaryRemaining.Orientation = OrientationTypes.Horizontal;
            _summaryRemaining.Alignment = AlignmentTypes.Right;

            _summaryScanned = ElementFactory.CreateStringElement(LanguageResources.RoundSummaryScanned);
            _summaryScanned.Orientation = OrientationTypes.Horizontal;
            _summaryScanned.Alignment = AlignmentTypes.Right;

            _summaryUnable = ElementFactory.CreateStringElement(LanguageResources.RoundSummaryUnable);
            _summaryUnable.Orientation = OrientationTypes.Horizontal;
            _summaryUnable.Alignment = AlignmentTypes.Right;

            _summaryOffRound = ElementFactory.CreateStringElement(LanguageResources.RoundAssetOffRound);
            _summaryOffRound.Orientation = OrientationTypes.Horizontal;
            _summaryOffRound.Alignment = AlignmentTypes.Right;

            // Delete is added to the section unconditionally; whether it shows is decided by the
            // CanDelete binding.
            _deleteRound = ElementFactory.CreateButtonElement(LanguageResources.CommonDelete);
            _stopButton = ElementFactory.CreateButtonElement(LanguageResources.CommonStop);
            _firstMissedButton = ElementFactory.CreateButtonElement(LanguageResources.RoundSummaryFirstMissed);

            _summaryTabSection.Add(_summaryRemaining);
            _summaryTabSection.Add(_summaryScanned);
            _summaryTabSection.Add(_summaryUnable);
            _summaryTabSection.Add(_summaryOffRound);
            _summaryTabSection.Add(_deleteRound);
            _summaryTabSection.Add(_stopButton);
            _summaryTabSection.Add(_firstMissedButton);

            _summaryNotesSection = ElementFactory.CreateSection(LanguageResources.CommonAction);
            // The picker takes hours and minutes only; its value is bound to TimeWorked.
            _timePicker = ElementFactory.CreateTimePicker(LanguageResources.WorkOrderSelectTimeWorked, false);
            _timePicker.TimePickerMode = TimePickerMode.HourAndMinutes;
            _generalNotes = ElementFactory.CreateNavElement(LanguageResources.WorkOrderNotes);
            _partsNeeded = ElementFactory.CreateNavElement(LanguageResources.WorkOrderPartsNeeded);
            _partsUsed = ElementFactory.CreateNavElement(LanguageResources.WorkOrderPartsUsed);

            _summaryNotesSection.Add(_timePicker);
            _summaryNotesSection.Add(_generalNotes);
            _summaryNotesSection.Add(_partsNeeded);
            _summaryNotesSection.Add(_partsUsed);

            // The root is assembled only after every section is filled. All six sections stay in
            // the tree at all times, and the IsVisible bindings hide those that do not belong to
            // the current tab.
            Root = ElementFactory.CreateRootElement();
            Root.Add(_assetScanSection);
            Root.Add(_assetInfoSection);
            Root.Add(_inspectionSection);
            Root.Add(_notesSection);
            Root.Add(_summaryTabSection);
            Root.Add(_summaryNotesSection);



            // Registers the review list with the form outside the root sections; its visibility is
            // bound to ReviewTabVisible.
            AddQuaralinListElement(_roundList);
        }

        /// <summary>
        /// Binds fields assigned in SetOptions and CreateForm, so it needs both to have run first.
        /// Most bindings are OneWay from the view model; the ones without OneWay() are left to the
        /// binding default mode.
        /// </summary>
        public override void CreateBindings()
        {
            // The scan tab runs the same ScanNowCommand as the Scan Now button instead of showing
            // its own section.
            CreateBinding(_scanAssetTabItem).For(b => b.TabSelectedCommand).To<RoundDetailViewModel>(vm => vm.ScanNowCommand).OneWay().Apply();
            CreateBinding(_assetTabItem).For(b => b.TabSelectedCommand).To<RoundDetailViewModel>(vm => vm.ShowAssetTabCommand).OneWay().Apply();
            CreateBinding(_reviewTabItem).For(b => b.TabSelectedCommand).To<RoundDetailViewModel>(vm => vm.ShowReviewTabCommand).OneWay().Apply();
            CreateBinding(_summaryTabItem).For(b => b.TabSelectedCommand).To<RoundDetailViewModel>(vm => vm.ShowSummaryTabCommand).OneWay().Apply();

            // Visibility of the previous, next and stop buttons is driven by separate view-model
            // flags.
            CreateBinding(_prev).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.IsPrevVisible).OneWay().Apply();
            CreateBinding(_next).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.IsNextVisible).OneWay().Apply();
            CreateBinding(_done).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.IsDoneVisible).OneWay().Apply();

            CreateBinding(_prev).For(vm => vm.TapCommand).To<RoundDetailViewModel>(vm => vm.PrevCommand).OneWay().Apply();
            CreateBinding(_next).For(vm => vm.TapCommand).To<RoundDetailViewModel>(vm => vm.NextCommand).OneWay().Apply();
            CreateBinding(_done).For(vm => vm.TapCommand).To<RoundDetailViewModel>(vm => vm.DoneCommand).OneWay().Apply();

            // Two entry points for one action: the summary Stop button and the top-bar _done both
            // run DoneCommand.
            CreateBinding(_stopButton).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.DoneCommand).OneWay().Apply();
            CreateBinding(_deleteRound).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.DeleteRoundCommand).OneWay().Apply();
            CreateBinding(_deleteRound).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.CanDelete).OneWay().Apply();

            // The scan, asset info and notes sections all follow AssetTabVisible, so they appear
            // together. The inspection section has its own flag, InspectionSectionVisible, and can
            // therefore be hidden while the asset tab is showing.
            CreateBinding(_assetScanSection).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.AssetTabVisible).Apply();
            CreateBinding(_assetInfoSection).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.AssetTabVisible).Apply();
            CreateBinding(_inspectionSection).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.InspectionSectionVisible).OneWay().Apply();
            CreateBinding(_notesSection).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.AssetTabVisible).OneWay().Apply();
            CreateBinding(_roundList).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.ReviewTabVisible).OneWay().Apply();
            CreateBinding(_summaryTabSection).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.SummaryTabVisible).Apply();
            CreateBinding(_summaryNotesSection).For(c => c.IsVisible).To<RoundDetailViewModel>(vm => vm.SummaryTabVisible).OneWay().Apply();

            // The asset rows read nested members of RoundHistoryDisplay, so replacing that object
            // updates all of these rows at once. The member names are used exactly as the view
            // model exposes them.
            CreateBinding(_assetTotalRoundAssets).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplay.cTotalRoundAssets).OneWay().Apply();
            CreateBinding(_assetStatus).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplay.cScanStatus).OneWay().Apply();
            CreateBinding(_assetId).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplay.asm_c_asset_id).OneWay().Apply();
            CreateBinding(_assetType).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplay.ast_c_description).OneWay().Apply();
            CreateBinding(_assetDescription).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplay.asm_c_description).OneWay().Apply();
            CreateBinding(_assetLocation).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplay.lom_c_description).OneWay().Apply();
            // Notes is an editable input and, unlike the read-only rows around it, is bound
            // without OneWay().
            CreateBinding(_notes).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.Notes).Apply();
            CreateBinding(_inspectionButton).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplay.inm_c_description).OneWay().Apply();
            CreateBinding(_inspectionButton).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.RoundInspectionCommand).OneWay().Apply();
            CreateBinding(_scanNowButton).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.ScanNowCommand).Apply();
            // DataSource supplies the review rows, and the selected item is handed to
            // RoundSelectedCommand.
            CreateBinding(_roundList).For(c => c.DataSource).To<RoundDetailViewModel>(vm => vm.RoundHistoryDisplayDetails).OneWay().Apply();
            CreateBinding(_roundList).For(c => c.ItemSelectedCommand).To<RoundDetailViewModel>(vm => vm.RoundSelectedCommand).OneWay().Apply();
            CreateBinding(_firstMissedButton).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.FirstMissedCommand).OneWay().Apply();

            // The four summary counters show the view-model counts as the element values.
            CreateBinding(_summaryRemaining).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.RemainingPointsCount).OneWay().Apply();
            CreateBinding(_summaryScanned).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.ScannedCount).OneWay().Apply();
            CreateBinding(_summaryUnable).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.UnableScanCount).OneWay().Apply();
            CreateBinding(_summaryOffRound).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.OffRoundCount).OneWay().Apply();

            // These nav rows show note and parts counts as their values, and their taps run the
            // matching add commands.
            CreateBinding(_generalNotes).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.NotesCount).Apply();
            CreateBinding(_partsNeeded).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.PartsNeededCount).Apply();
            CreateBinding(_partsUsed).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.PartsUsedCount).Apply();

            CreateBinding(_generalNotes).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.AddNoteCommand).Apply();
            CreateBinding(_partsNeeded).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.AddPartsNeededCommand).Apply();
            CreateBinding(_partsUsed).For(c => c.TapCommand).To<RoundDetailViewModel>(vm => vm.AddPartsUsedCommand).Apply();

            // Time worked is the other editable value on the summary tab.
            CreateBinding(_timePicker).For(c => c.Value).To<RoundDetailViewModel>(vm => vm.TimeWorked).Apply();
            // OneWay from CurrentTabIndex lets the view model choose the highlighted tab, for
            // example after a command moves the user to another tab. FormTitle follows PageTitle.
            CreateBinding(this).For(c => c.SelectedTabIndex).To<RoundDetailViewModel>(vm => vm.CurrentTabIndex).OneWay().Apply();
            CreateBinding(this).For(c => c.FormTitle).To<RoundDetailViewModel>(vm => vm.PageTitle).OneWay().Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncInProcess).To<RoundDetailViewModel>(vm => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand).To<RoundDetailViewModel>(vm => vm.SyncNowCommand).Apply();
        }

        /// <summary>
        /// Supplies the common round title; the FormTitle binding above sets the title from
        /// PageTitle.
        /// </summary>
        public override string GetFormTitle()
        {
            return LanguageResources.CommonRound;
        }
    }
}
