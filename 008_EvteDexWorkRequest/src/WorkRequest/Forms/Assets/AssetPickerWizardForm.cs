/*
 * Builds an asset picker screen with a scan button, a searchable asset list and a skip button, and
 * binds each of them to the asset picker wizard view model. The skip button is made in SetOptions,
 * the scan button and list in CreateForm, and CreateBindings uses all three, so both must have run
 * before it.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Models.Assets;
using EvteDex.WorkRequest.Forms.Assets.ListRows;
using EvteDex.WorkRequest.ViewModels.Assets;

namespace EvteDex.WorkRequest.Forms.Assets
{
    public class AssetPickerWizardForm : QuaralinForm
    {
        private IQuaralinButtonElement _scanButton;
        private IQuaralinList<AssetMaster> _assetsList;
        private IQuaralinTopNavButton _skipButton;

        public AssetPickerWizardForm()
        {
        }

        public override void SetOptions()
        {
            base.SetOptions();

            SupportBackArrow = true;
            IsSearchableList = true;
            SearchWatermark = LanguageResources.Common_Search;
            // Unlike the other texts, which come from the core resources through the usings, the
            // skip text is fully qualified to this app's resources.
            _skipButton = AddRightTopTextButton(EvteDex.WorkRequest.Resources.LanguageResources.CommonSkip);
        }

        public override void CreateForm()
        {
            IQuaralinSection btnsSection = ElementFactory.CreateSection();
            btnsSection.IsTopMarginVisible = false;

            _scanButton = ElementFactory.CreateButtonElement(LanguageResources.Assets_ScanAsset);
            
            btnsSection.Add(_scanButton);

            Root = ElementFactory.CreateRootElement();
            Root.Add(btnsSection);

            _assetsList = ElementFactory.CreateList<AssetMaster, AssetListViewRow>();
            AddQuaralinListElement(_assetsList);
        }

        public override void CreateBindings()
        {
            // The list shows the view model's filtered assets, and tapping a row runs its asset
            // selected command.
            CreateBinding(_assetsList).For(sl => sl.DataSource).To<AssetPickerWizardViewModel>(vm => vm.FilteredAssets).Apply();
            CreateBinding(_assetsList).For(sl => sl.ItemSelectedCommand).To<AssetPickerWizardViewModel>(vm => vm.AssetSelectedCommand).Apply();

            // Skip visibility follows the view model, so the button can be hidden while the form
            // is shown.
            CreateBinding(_skipButton).For(c => c.IsVisible).To<AssetPickerWizardViewModel>(vm => vm.SkipVisible).Apply();
            CreateBinding(_skipButton).For(c => c.TapCommand).To<AssetPickerWizardViewModel>(vm => vm.SkipCommand).Apply();

            CreateBinding(_scanButton).For(c => c.TapCommand).To<AssetPickerWizardViewModel>(vm => vm.ScanCommand).Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.Assets_Assets;
        }
    }
}
