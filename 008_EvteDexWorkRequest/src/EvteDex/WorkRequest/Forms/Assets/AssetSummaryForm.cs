/*
 * Builds a screen that shows an asset's id, description and location above four action buttons,
 * and ties them to AssetSummaryViewModel. CreateForm makes the root, both sections and every
 * element, then nests them. CreateBindings binds element values and button taps to view-model
 * properties and commands, so it depends on the fields CreateForm has already assigned. The
 * open-work button also takes its caption from the view model. The title and form options are set
 * by separate overrides.
 */
using ZenleLin.Core.Elements;
using MvvmCross.Binding.BindingContext;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Assets;

namespace EvteDex.WorkRequest.Forms.Assets
{
    public class AssetSummaryForm : QuaralinForm
    {
        /// <summary>
        /// The sections and elements are held in fields so CreateBindings can reach the same
        /// instances that CreateForm built and added to the root.
        /// </summary>
        private IQuaralinSection _summarySection = null;
        private IQuaralinSection _controlSection = null;

        private IQuaralinStringElement _idString = null;
        private IQuaralinStringElement _descriptionString = null;
        private IQuaralinStringElement _locationString = null;

        private IQuaralinButtonElement _assetDetailsButton = null;
        private IQuaralinButtonElement _openWorkButton = null;
        private IQuaralinButtonElement _workHistoryButton = null;
        private IQuaralinButtonElement _addWorkRequestButton = null;

        public AssetSummaryForm()
        {
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            _summarySection = ElementFactory.CreateSection(LanguageResources.Asset);
            _controlSection = ElementFactory.CreateSection();

            // Only the id is laid out horizontally and centred. The description and location below
            // it use a vertical layout and wrap, so longer text can run onto further lines.
            _idString = ElementFactory.CreateStringElement(LanguageResources.AssetId, null);
            _idString.Alignment = AlignmentTypes.Center;
            _idString.Orientation = OrientationTypes.Horizontal;

            _descriptionString = ElementFactory.CreateStringElement(LanguageResources.AssetDescription);
            _descriptionString.Alignment = AlignmentTypes.Left;
            _descriptionString.Orientation = OrientationTypes.Vertical;
            _descriptionString.ShouldWrap = true;

            _locationString = ElementFactory.CreateStringElement(LanguageResources.AssetsLocation);
            _locationString.Alignment = AlignmentTypes.Left;
            _locationString.Orientation = OrientationTypes.Vertical;
            _locationString.ShouldWrap = true;

            _assetDetailsButton = ElementFactory.CreateButtonElement(LanguageResources.AssetDetails);
            _openWorkButton = ElementFactory.CreateButtonElement(LanguageResources.AssetMenuOpenWork);
            _workHistoryButton = ElementFactory.CreateButtonElement(LanguageResources.AssetMenuWorkHistory);
            _addWorkRequestButton = ElementFactory.CreateButtonElement(LanguageResources.AssetMenuAddWorkOrder);

            // The order of these Add calls sets the display order: id, then description, then
            // location.
            _summarySection.Add(_idString);
            _summarySection.Add(_descriptionString);
            _summarySection.Add(_locationString);

            // The buttons appear in the order they are added, and the summary section is placed
            // above this one.
            _controlSection.Add(_assetDetailsButton);
            _controlSection.Add(_openWorkButton);
            _controlSection.Add(_workHistoryButton);
            _controlSection.Add(_addWorkRequestButton);

            Root.Add(_summarySection);
            Root.Add(_controlSection);
        }

        public override void CreateBindings()
        {
            // If CreateForm has not yet run, these fields are still null when they are bound.
            this.CreateBinding(_idString).For(str => str.Value).To<AssetSummaryViewModel>(vm => vm.AssetId).Apply();
            this.CreateBinding(_descriptionString).For(str => str.Value).To<AssetSummaryViewModel>(vm => vm.AssetDescription).Apply();
            this.CreateBinding(_locationString).For(str => str.Value).To<AssetSummaryViewModel>(vm => vm.AssetLocation).Apply();

            this.CreateBinding(_assetDetailsButton).For(btn => btn.TapCommand).To<AssetSummaryViewModel>(vm => vm.ShowAssetDetailsCommand).Apply();
            this.CreateBinding(_openWorkButton).For(btn => btn.TapCommand).To<AssetSummaryViewModel>(vm => vm.ShowOpenWorkCommand).Apply();
            // The open-work button has a second binding, so its caption follows
            // OpenWorkButtonCaption instead of keeping the resource text it was given at creation.
            this.CreateBinding(_openWorkButton).For(btn => btn.Caption).To<AssetSummaryViewModel>(vm => vm.OpenWorkButtonCaption).Apply();
            this.CreateBinding(_workHistoryButton).For(btn => btn.TapCommand).To<AssetSummaryViewModel>(vm => vm.ShowWorkHistoryCommand).Apply();
            this.CreateBinding(_addWorkRequestButton).For(btn => btn.TapCommand).To<AssetSummaryViewModel>(vm => vm.AddWorkRequestCommand).Apply();

        }

        public override string GetFormTitle()
        {
            // The title is the ScanOptions resource, not text taken from the asset.
            return LanguageResources.ScanOptions;
        }

        public override void SetOptions()
        {
            // The base options are applied first, so the two settings below override anything the
            // base sets for them.
            base.SetOptions();

            HasSyncStatus = true;
            SupportBackArrow = true;
        }
    }
}
