/*
 * Shows an asset's details as a sectioned list of caption-value rows, with a centered no-results
 * message in its place when there is nothing to list. CreateForm builds the elements and
 * CreateBindings then wires them to AssetDetailsViewModel, so CreateForm must run first or the
 * bound fields are still null.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.Services;
using ZenleLin.Models;
using ZenleLin.Models.Meta;
using EvteDex.WorkRequest.Forms.Assets.ListRows;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels;
using EvteDex.WorkRequest.ViewModels.Assets;

namespace EvteDex.WorkRequest.Forms.Assets
{
	public class AssetDetailsForm : QuaralinForm
	{
		IQuaralinList<CVPItem> _cvpItemList;
		IQuaralinTopNavButton _addNewWork;
		IQuaralinTopNavButton _scanAsset;
		IQuaralinSection _noResultsSection;
		IQuaralinStringElement _noResultsMessage;

		public AssetDetailsForm()
		{

		}

		public override void SetOptions ()
		{
			base.SetOptions ();

			this.HasSyncStatus = true;
			this.SupportBackArrow = true;
		}

		/// <summary>
		/// The message section goes into Root, but the list is registered separately through
		/// AddQuaralinListElement instead of being added to Root.
		/// </summary>
		public override void CreateForm ()
		{
			this.Root = ElementFactory.CreateRootElement (null);

			this._cvpItemList = ElementFactory.CreateList<CVPItem, CVPItemListViewRow> ();

			this._noResultsSection = ElementFactory.CreateSection (null);
			this._noResultsMessage = ElementFactory.CreateStringElement (LanguageResources.CommonNoResults, null);
			this._noResultsMessage.Orientation = OrientationTypes.Centered;
			this._noResultsSection.Add (this._noResultsMessage);
			this.Root.Add (this._noResultsSection);

			AddQuaralinListElement (this._cvpItemList);
		}

		/// <summary>
		/// The two visibility flags are exact opposites, so only one of the list and the message
		/// shows once MakeDataGroup raises its change notices.
		/// </summary>
		public override void CreateBindings ()
		{
			CreateBinding(this._cvpItemList).For(sl => sl.SegmentedDataSource).To<AssetDetailsViewModel>(vm => vm.CVPItemList).Apply();

			CreateBinding(this._cvpItemList).For(c => c.IsVisible).To<AssetDetailsViewModel>(vm => vm.ResultsVisible).Apply();
			CreateBinding (this._noResultsSection).For (c => c.IsVisible).To<AssetDetailsViewModel> (vm => vm.NoResultsVisible).Apply();
		}
			

		public override string GetFormTitle ()
		{
			return LanguageResources.AssetDetails;
		}
	}
}
