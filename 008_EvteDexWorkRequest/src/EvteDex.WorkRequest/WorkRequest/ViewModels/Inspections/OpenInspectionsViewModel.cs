using System;
using ZenleLin.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using static ZenleLin.Repo;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using ZenleLin.Core;
using System.Collections.ObjectModel;

namespace EvteDex.WorkRequest.ViewModels.Inspections
{
    public class OpenInspectionsViewModel:MaintenanceViewModel
    {
        public OpenInspectionsViewModel()
        {
            
        }

        ObservableCollection<InspectionSummary> _inspections;
        public override async void DidAppear()
        {
            base.DidAppear();

            var lst = await ZenleLin.Repo.Inspections.GetOpenInspections();

            _inspections = lst.ToObservableCollection();

            RaisePropertyChanged(() => OpenInspections);

        }

        public ObservableCollection<InspectionSummary> OpenInspections
        {
            get
            {
                return _inspections;
            }
        }

        private void ShowInspectionPicker()
        {
            this.ShowViewModel<InspectionPickerViewModel>();
        }
        
        private void OpenInspection(InspectionSummary inspection)
        {
            this.ShowViewModel<InspectionViewModel>(GuidLaunchArg.Create("ihm_u_row_id", inspection.ihm_u_row_id));
        }

        public IMvxCommand CreateNewInspectionCommand
        {
            get
            {
                return new MvxCommand(() => ShowInspectionPicker());
            }
        }

        public IMvxCommand OpenInspectionCommand
        {
            get
            {
                return new MvxCommand<InspectionSummary>((inspection) => OpenInspection(inspection));
            }
        }

        protected override bool CanNavigate()
        {
            return true;
        }
    }
}
