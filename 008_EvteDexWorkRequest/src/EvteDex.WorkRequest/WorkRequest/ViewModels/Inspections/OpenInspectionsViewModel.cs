/*
 * Shows the list of open inspections, reloading it from the repository each time the view appears
 * and announcing the new list to bindings once it arrives. One command opens an inspection picker
 * with a queued callback that creates an on-demand inspection and then navigates to it. The other
 * command opens an existing inspection by its row id.
 */
using System;
using ZenleLin.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using static ZenleLin.Repo;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using ZenleLin.Core;
using System.Collections.ObjectModel;
using EvteDex.WorkRequest.Models.Inspections;

namespace EvteDex.WorkRequest.ViewModels.Inspections
{
    public class OpenInspectionsViewModel:MaintenanceViewModel
    {
        public OpenInspectionsViewModel()
        {
            
        }

        /// <summary>
        /// Null until the first load in DidAppear completes.
        /// </summary>
        ObservableCollection<InspectionSummary> _inspections;
        public override async void DidAppear()
        {
            base.DidAppear();

            // Reloads on every appearance, so returning from an inspection picks up changes to the
            // open list.
            var lst = await ZenleLin.Repo.Inspections.GetOpenInspections();

            _inspections = lst.ToObservableCollection();

            // The field is replaced rather than mutated, so without this notification bindings
            // would keep showing the old or null list.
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
            // The callback is queued before navigating, so it is already in place when the picker
            // is shown.
            InspectionPickerViewModel.InspectionSelectedAction.Enqueue(StartOnDemandInspection);
            this.ShowViewModel<InspectionPickerViewModel>();
        }

        /// <summary>Begins the picked inspection on demand (on no work order) and opens it.</summary>
        private async void StartOnDemandInspection(InspectionSummary picked)
        {
            var inspection = await Inspection.CreateOnDemand(picked.inm_u_row_id);
            this.ShowViewModel<InspectionViewModel>(GuidLaunchArg.Create("ihm_u_row_id", inspection.ihm.ihm_u_row_id));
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
