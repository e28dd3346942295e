/*
 * Builds a screen for picking an asset: a scan button in a top section, followed by a searchable
 * list of AssetMaster rows drawn with AssetListRow. CreateForm creates the elements and stores
 * them in fields. CreateBindings then links those same fields to AssetPickerViewModel, so
 * CreateForm has to run first or the bindings would target null elements.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Assets;
using MvvmCross.Binding.BindingContext;

namespace ZenleLin.Core.Forms
{
	public class AssetPickerForm : QuaralinForm
	{
        /// <summary>
        /// Kept in a field so CreateBindings can attach ScanCommand to its tap.
        /// </summary>
        private IQuaralinButtonElement _scanButton;

        private IQuaralinList<AssetMaster> _assetsList;

        public AssetPickerForm(MvvmCross.Binding.BindingContext.IMvxBindingContextOwner owner) : base(owner)
        {
            
        }

        public AssetPickerForm()
        {
            
        }

        public override void CreateForm()
        {
            _scanButton = ElementFactory.CreateButtonElement(Resources.LanguageResources.Assets_ScanAsset);

            _assetsList = ElementFactory.CreateList<AssetMaster, ListRows.AssetListRow>();

            SupportBackArrow = true;
            IsSearchableList = true;
            SearchWatermark = Resources.LanguageResources.Assets_SearchWatermark;

            var section = ElementFactory.CreateSection();
            section.IsTopMarginVisible = false;

            section.Add(_scanButton);

            Root = ElementFactory.CreateRootElement();
            Root.Add(section);
            // The list goes in through its own call rather than into the section, and only after
            // Root has been assigned.
            AddQuaralinListElement(_assetsList);
        }

        public override void CreateBindings()
        {
            this.CreateBinding(_assetsList).For(sl => sl.DataSource).To<AssetPickerViewModel>(vm => vm.FilteredAssets).Apply();
            this.CreateBinding(_assetsList).For(sl => sl.ItemSelectedCommand).To<AssetPickerViewModel>(vm => vm.AssetSelectedCommand).Apply();

            this.CreateBinding(_scanButton).For(c => c.TapCommand).To<AssetPickerViewModel>(vm => vm.ScanCommand).Apply();
        }

        public override string GetFormTitle()
        {
            return Resources.LanguageResources.Assets_Assets;
        }
    }
}
