/*
 * Builds a searchable location list drawn with LocationListRow. It binds the rows to
 * FilteredLocations and the selection to LocationSelectedCommand on LocationSelectionViewModel.
 * CreateForm creates the list field that CreateBindings uses, so it must be called first.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Common;
using MvvmCross.Binding.BindingContext;

using ZenleLin.Core.Resources;

namespace ZenleLin.Core.Forms
{
    public class LocationSelectionForm : QuaralinForm
    {
        private IQuaralinList<LocationMaster> _locationsList;

        public LocationSelectionForm()
        {

        }

        public override void CreateForm()
        {
            _locationsList = ElementFactory.CreateList<LocationMaster, ListRows.LocationListRow>();

            SupportBackArrow = true;
            IsSearchableList = true;
            SearchWatermark = LanguageResources.Common_Search;

            Root = ElementFactory.CreateRootElement();
            AddQuaralinListElement(_locationsList);
        }

        public override void CreateBindings()
        {
            this.CreateBinding(_locationsList).For(sl => sl.DataSource).To<LocationSelectionViewModel>(vm => vm.FilteredLocations).Apply();
            this.CreateBinding(_locationsList).For(sl => sl.ItemSelectedCommand).To<LocationSelectionViewModel>(vm => vm.LocationSelectedCommand).Apply();
        }

        public override string GetFormTitle()
        {
            // The title is a literal, unlike the search watermark, which comes from
            // LanguageResources.
            return "Locations";
        }
    }    
}
