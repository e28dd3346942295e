/*
 * Shows the rounds returned by the repository for AppCtx.sim_u_row_id, reloading the list whenever
 * the view appears and on each search text change. Picking a round first asks the repository
 * whether a work order already exists for it. In wizard mode (WIZARD navigation parameter true)
 * the picker navigates onward, to new unscheduled work or to the existing order's summary.
 * Otherwise it hands a SelectRoundResult to the oldest callback in a static queue shared by all
 * instances, so a caller must enqueue one before opening the picker.
 */
using MvvmCross.Core.ViewModels;
using ZenleLin;
using ZenleLin.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenleLin.Models.Rounds;
using ZenleLin.Core.ViewModels;
using EvteDex.WorkRequest.ViewModels.Work;

namespace EvteDex.WorkRequest.ViewModels.Rounds
{
    public class RoundPickerViewModel : QuaralinViewModel
    {
        private ObservableCollection<RoundMaster> _onDemandRoundsList;
        private bool _skipVisible;

        public RoundPickerViewModel()
        {
        }

        /// <summary>
        /// Loads the unfiltered list before the base class handles the appearance.
        /// </summary>
        public override async void DidAppear()
        {
            await RefreshRoundsList();
            base.DidAppear();
        }

        /// <summary>
        /// Called when [query text changed].
        /// </summary>
        /// <param name="searchText">The search text.</param>
        public override async void SearchBarTextChanged(string searchText)
        {
            // Runs a new repository query with the text as filter and replaces the whole list with
            // its result.
            await RefreshRoundsList(searchText);
        }

        public async void RoundMasterSelected(RoundMaster rom)
        {
            // A null result means no work order exists for this round; this chooses the branch in
            // both modes.
            Guid? womExistingId = await Repo.Rounds.GetExistingWOMForRound(rom.rom_u_row_id);
            if (SkipVisible)
            {
                if (womExistingId == null)
                {
                    // Requires a START_WORK date parameter, since s.Value throws
                    // InvalidOperationException when it is absent.
                    DateTime? s = GetDateTimeNavParam("START_WORK");
                    DropThisFromBackStack = true;
                    ShowViewModel<NewUnscheduledWorkViewModel>(new QuaralinViewModel.ILaunchArg[]
                    {
                        QuaralinViewModel.DateLaunchArg.Create("START_WORK", s.Value),
                        QuaralinViewModel.StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE")),
                        QuaralinViewModel.GuidLaunchArg.Create("ROM_U_ROW_ID", rom.rom_u_row_id)
                    });
                }
                else
                {
                    DateTime? s = GetDateTimeNavParam("START_WORK");

                    DropThisFromBackStack = true;
                    // The existing order's summary opens only if the user confirms; declining
                    // leaves the picker shown.
                    if (await Popups.Confirm(Resources.LanguageResources.RoundAlreadyExists))
                    {
                        DropThisFromBackStack = true;
                        ShowViewModel<WorkOrderSummaryViewModel>(new QuaralinViewModel.ILaunchArg[]
                        {
                            QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", womExistingId.Value)
                        });
                    }
                }
            }
            else
            {

                if (womExistingId == null)
                {
                    // With no queued callback, picking a round with no existing order does nothing
                    // and the picker stays open.
                    if (RoundSelectedAction.Count > 0)
                    {
                        Action<SelectRoundResult> action = RoundSelectedAction.Dequeue();
                        action(new SelectRoundResult() { rom = rom, RoundExists = false });
                        // Here the callback runs before Close, while the existing-order branch
                        // below closes first and then invokes it.
                        Close(this);
                    }
                }
                else
                {
                    // The queue count is checked first, so the confirmation prompt is not shown
                    // when no callback is waiting.
                    if (RoundSelectedAction.Count > 0 && await Popups.Confirm(Resources.LanguageResources.RoundAlreadyExists))
                    {
                        var action = RoundSelectedAction.Dequeue();
                        Close(this);
                        action(new SelectRoundResult() { wom_u_row_id = womExistingId, RoundExists = true });
                    }
                }
            }
        }

        public override void Start()
        {
            base.Start();
            // Only ever sets true; without the parameter SkipVisible keeps its default false.
            if (GetBoolNavParam("WIZARD", false) == true)
                SkipVisible = true;

        }
        /// <summary>
        /// Populates the rounds list (called when search or ont the first load)
        /// </summary>
        /// <param name="searchText">The search text.</param>
        private async Task RefreshRoundsList(string searchText = null)
        {
            var tmp = await Repo.Rounds.GetRoundMastersAsync(AppCtx.sim_u_row_id, searchText);
            // A new collection instance replaces the old one rather than being edited, so the
            // change notification below is what lets bindings see it.
            _onDemandRoundsList = tmp.ToObservableCollection();
            RaisePropertyChanged(() => OnDemandRoundsList);
        }

        /// <summary>
        /// Read-only to the view and null until the first refresh completes.
        /// </summary>
        public ObservableCollection<RoundMaster> OnDemandRoundsList
        {
            get { return _onDemandRoundsList; }
        }

        public bool SkipVisible
        {
            get { return _skipVisible; }
            set { Set(ref _skipVisible, value); }
        }

        /// <summary>
        /// Same navigation as the wizard path for a round with no existing order, but without
        /// ROM_U_ROW_ID.
        /// </summary>
        public void SkipRoundSelection()
        {
            DropThisFromBackStack = true;
            DateTime? s = GetDateTimeNavParam("START_WORK");
            ShowViewModel<NewUnscheduledWorkViewModel>(new QuaralinViewModel.ILaunchArg[]
            {
                QuaralinViewModel.DateLaunchArg.Create("START_WORK", s.Value),
                QuaralinViewModel.StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE"))
            });
        }

        public IMvxCommand SkipCommand
        {
            get
            {
                // Each read of the property builds a new command instance.
                return new MvxCommand(() => SkipRoundSelection());
            }
        }

        public IMvxCommand RoundMasterSelectedCommand
        {
            get
            {
                return new MvxCommand<RoundMaster>((rom) => RoundMasterSelected(rom));
            }
        }

        /// <summary>
        /// First in, first out; each completed selection dequeues exactly one callback, whichever
        /// instance handles it.
        /// </summary>
        public static Queue<Action<SelectRoundResult>> RoundSelectedAction = new Queue<Action<SelectRoundResult>>();
    }

    /// <summary>
    /// Working result used whith round picker
    /// </summary>
    public class SelectRoundResult
    {
        /// <summary>
        /// Get or sets if round exist or not
        /// </summary>        
        public bool RoundExists { get; set; }
        /// <summary>
        /// Gets or sets work order master guid
        /// </summary>        
        public Guid? wom_u_row_id { get; set; }
        /// <summary>
        /// Gets or sets round master
        /// </summary>
        public RoundMaster rom { get; set; }
    }
}
