/*
 * Builds a searchable site list with SiteListRow rows and a search watermark. Its items come from
 * the view model's FilteredSites, and a tap on a site goes to SiteSelectedCommand.
 */
using ZenleLin.Core.Elements;
using Forms = ZenleLin.Core.Forms;

using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;

using MvvmCross.Binding.BindingContext;

namespace ZenleLin.Core.Forms {
	public class SiteSelectionForm : QuaralinForm {
	
		#region Field Declarations

		private IQuaralinList<SiteSelectionViewModel.SiteSummary> _siteList;

		#endregion


		/// <summary>
		/// This constructor passes the binding context owner on to the base form; the other
		/// constructor calls the base constructor with no arguments.
		/// </summary>
		public SiteSelectionForm ( IMvxBindingContextOwner owner ) : base(owner) { }

		public SiteSelectionForm () {}

		public override void CreateForm() {
           
			_siteList = ElementFactory.CreateList<SiteSelectionViewModel.SiteSummary, ListRows.SiteListRow>();

			IsSearchableList = true;
			SearchWatermark = LanguageResources.Sites_SiteFilterWaterMark;

			Root = ElementFactory.CreateRootElement();
			AddQuaralinListElement(_siteList);

        }

		public override void CreateBindings() {
            
			CreateBinding(_siteList).For(sl => sl.DataSource).To<SiteSelectionViewModel>(vm => vm.FilteredSites).Apply();
			CreateBinding(_siteList).For(sl => sl.ItemSelectedCommand).To<SiteSelectionViewModel>(vm => vm.SiteSelectedCommand).Apply();
			
		}

		public override string GetFormTitle() { return LanguageResources.Sites_Form_Title; }
	}
}
