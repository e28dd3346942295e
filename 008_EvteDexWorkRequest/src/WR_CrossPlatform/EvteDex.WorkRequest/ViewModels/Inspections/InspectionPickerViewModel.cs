/*
 * Lists on-demand inspections, filtered by search text, and routes the user's choice. In wizard
 * mode, which DidAppear turns on when the WIZARD nav param is true, choosing or skipping opens
 * NewUnscheduledWorkViewModel. It forwards the start time, the work type, the asset id when one
 * was given and, on a choice, the chosen inspection id. Outside wizard mode, a choice goes to the
 * oldest callback in the static InspectionSelectedAction queue and the picker closes. DidDisappear
 * also removes one queued callback whenever the view goes away.
 */
using ZenleLin.Core;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvteDex.WorkRequest.ViewModels.Work;
using System.Linq.Expressions;

namespace EvteDex.WorkRequest.ViewModels.Inspections
{
    public class InspectionPickerViewModel : QuaralinViewModel
    {
        public ObservableCollection<InspectionSummary> _inspections;

        public InspectionPickerViewModel(): base()
        {
        }

        /// <summary>
        /// The queue is static and shared by every picker instance, and callbacks run in first-in,
        /// first-out order.
        /// </summary>
        public static Queue<Action<InspectionSummary>> InspectionSelectedAction = new Queue<Action<InspectionSummary>>();

        private bool _skipVisible;

        private void SelectInspection(InspectionSummary summary)
        {
            // SkipVisible is only set in wizard mode, so the wizard route takes priority over any
            // queued callback.
            if (SkipVisible)
            {
                DropThisFromBackStack = true;
                var asmUrowId = GetGuidNavParam("ASM_U_ROW_ID");
                // startWork.Value requires the START_WORK nav param to be present, or reading
                // Value fails.
                var startWork = GetDateTimeNavParam("START_WORK");

                // The asset id is forwarded only when the caller supplied ASM_U_ROW_ID.
                if (asmUrowId != null)
                {
                    ShowViewModel<NewUnscheduledWorkViewModel>(new ILaunchArg[]
                    {
                        DateLaunchArg.Create("START_WORK", startWork.Value),
                        GuidLaunchArg.Create("ASM_U_ROW_ID", asmUrowId.Value),
                        BoolLaunchArg.Create("WIZARD", GetBoolNavParam("WIZARD", false).Value),
                        StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE")),
                        GuidLaunchArg.Create("INM_U_ROW_ID", summary.inm_u_row_id)
                    });
                }
                else
                {
                    ShowViewModel<NewUnscheduledWorkViewModel>(new ILaunchArg[]
                    {
                        DateLaunchArg.Create("START_WORK", startWork.Value),
                        BoolLaunchArg.Create("WIZARD", GetBoolNavParam("WIZARD", false).Value),
                        StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE")),
                        GuidLaunchArg.Create("INM_U_ROW_ID", summary.inm_u_row_id)
                    });
                }
            }
            else if (InspectionSelectedAction.Count > 0)
            {
                Action<InspectionSummary> action = InspectionSelectedAction.Dequeue();
                action(summary);
                Close(this);
            }
        }

        public override void DidAppear()
        {
            base.DidAppear();

            // The default is false, so a missing WIZARD param means non-wizard mode. Redraw lets
            // the view pick up the newly shown skip option.
            if (GetBoolNavParam("WIZARD", false).Value)
            {
                SkipVisible = true;
                Redraw();
            }
        }

        public override void Start()
        {
            // Starts with an empty filter, which loads the unfiltered on-demand list.
            PopulateInspections();
        }

        public override void DidDisappear()
        {
            base.DidDisappear();
            if (InspectionSelectedAction.Count > 0)
            {
                InspectionSelectedAction.Dequeue();
            }
        }
        /// <summary>
        /// The collection is replaced wholesale rather than edited in place. The notification tells
        /// bindings to re-read Inspections.
        /// </summary>
        private async void PopulateInspections(string filter = "")
        {
            _inspections = (await ZenleLin.Repo.Inspections.GetOnDemandInspections(filter)).ToObservableCollection();
            RaisePropertyChanged(() => Inspections);
        }

        public override void SearchBarTextChanged(string searchText)
        {
            PopulateInspections(searchText);
        }

        public ObservableCollection<InspectionSummary> Inspections
        {
            get
            {
                return _inspections;
            }
        }

        /// <summary>
        /// Does the same as the wizard branch of SelectInspection, but never passes INM_U_ROW_ID,
        /// because no inspection was chosen.
        /// </summary>
        private void SkipInspectionSelection()
        {
            DropThisFromBackStack = true;
            var asmUrowId = GetGuidNavParam("ASM_U_ROW_ID");
            var startWork = GetDateTimeNavParam("START_WORK");

            if (asmUrowId != null)
            {
                ShowViewModel<NewUnscheduledWorkViewModel>(new ILaunchArg[]
                {
                    DateLaunchArg.Create("START_WORK", startWork.Value),
                    BoolLaunchArg.Create("WIZARD", GetBoolNavParam("WIZARD", false).Value),
                    StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE")),
                    GuidLaunchArg.Create("ASM_U_ROW_ID", asmUrowId.Value)
                });
            }
            else
            {
                // Without an asset, only work type, wizard flag and start time are forwarded.
                ShowViewModel<NewUnscheduledWorkViewModel>(new ILaunchArg[]
                {
                    StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE")),
                    BoolLaunchArg.Create("WIZARD", GetBoolNavParam("WIZARD", false).Value),
                    DateLaunchArg.Create("START_WORK", startWork.Value)
                });
            }
        }

        /// <summary>
        /// Each read builds a new command object that wraps the skip route.
        /// </summary>
        public IMvxCommand SkipCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    SkipInspectionSelection();
                });
            }
        }

        public IMvxCommand InspectionSelectedCommand
        {
            get
            {
                return new MvxCommand<InspectionSummary>(inspection =>
                {
                    SelectInspection(inspection);
                });
            }
        }

        public bool SkipVisible
        {
            get
            {
                return _skipVisible;
            }
            set
            {
                Set(ref _skipVisible, value);
            }
        }
    }
}
