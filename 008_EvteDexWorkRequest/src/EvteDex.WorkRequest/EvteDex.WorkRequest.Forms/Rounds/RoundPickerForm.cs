/*
 * Shows a searchable list of on-demand rounds with a back arrow and a Skip text button in the top
 * bar, all driven by RoundPickerViewModel. SetOptions creates the Skip button and CreateForm
 * creates the list. CreateBindings uses both fields, so SetOptions and CreateForm must both run
 * before it.
 */
using MvvmCross.Binding.BindingContext;

using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Rounds;
using ZenleLin.Core.Elements;
using ZenleLin.Models.Rounds;
using EvteDex.WorkRequest.Forms.Rounds.ListRows;

namespace EvteDex.WorkRequest.Forms.Rounds
{
    public class RoundPickerForm : QuaralinForm<RoundPickerViewModel>
    {
        #region StackList
        private IQuaralinList<RoundMaster> _onDemandRounds;
        private IQuaralinTopNavButton _skipButton;
        #endregion

        public RoundPickerForm() : base()
        {
        }

        public override void SetOptions()
        {
            IsSearchableList = true;
            SearchWatermark = LanguageResources.CommonSearch;
            SupportBackArrow = true;
            // The button reference is kept so CreateBindings can bind its visibility and tap to
            // the view model.
            _skipButton = AddRightTopTextButton(LanguageResources.CommonSkip);
        }

        public override void CreateForm()
        {
            #region Form Content
            Root = ElementFactory.CreateRootElement();
            // Each RoundMaster item is drawn by a RoundSummaryListRow.
            _onDemandRounds = ElementFactory.CreateList<RoundMaster, RoundSummaryListRow>();
            AddQuaralinListElement(_onDemandRounds);
            #endregion
        }

        public override void CreateBindings()
        {
            // Rows come from OnDemandRoundsList, and tapping one runs RoundMasterSelectedCommand
            // with that item.
            this.CreateBinding(_onDemandRounds).For(sl => sl.DataSource).To(vm => vm.OnDemandRoundsList).Apply();
            this.CreateBinding(_onDemandRounds).For(sl => sl.ItemSelectedCommand).To(vm => vm.RoundMasterSelectedCommand).Apply();
            // The Skip button is shown only while SkipVisible is true.
            this.CreateBinding(_skipButton).For(c => c.IsVisible).To(vm => vm.SkipVisible).Apply();
            this.CreateBinding(_skipButton).For(c => c.TapCommand).To(vm => vm.SkipCommand).Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.RoundOnDemandTitle;
        }


    }
}
