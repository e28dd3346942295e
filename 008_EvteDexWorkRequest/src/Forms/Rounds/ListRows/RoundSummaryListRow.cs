/*
 * Renders one row of a round summary list from a RoundMaster item. LoadView creates the title, the
 * round id, an Assets caption with the point count beside it, and the estimated duration. The
 * DataContext setter copies the item's fields into those labels, so LoadView must run first. The
 * explicit interface members forward to the inherited row members.
 */
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Rounds;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.Forms.Rounds.ListRows
{
    public class RoundSummaryListRow : QuaralinListRow<RoundMaster>, IQuaralinListRow<RoundMaster>
    {
        private IQuaralinLabel _roundTitle;
        private IQuaralinLabel _assetLabel;
        private IQuaralinLabel _roundId;
        private IQuaralinLabel _assetCount;
        private IQuaralinLabel _estimateTime;

        private RoundMaster _roundMaster;

        public RoundSummaryListRow()
        {
        }

        public override void LoadView()
        {
            //Round Title
            _roundTitle = ControlFactory.CreateQuaralinLabelValue();
            _roundTitle.Top = 4;
            _roundTitle.Left = StyleManager.Instance.SizeCardMargin;
            _roundTitle.Font = StyleManager.AppFonts.Label;
            _roundTitle.Width = 320;
            _roundTitle.Height = 18;
            // BindingProperty names the field each label shows; the DataContext setter below also
            // writes the text directly.
            _roundTitle.BindingProperty = "rom_c_description";

            //Round Id
            _roundId = ControlFactory.CreateQuaralinLabelCaption();
            _roundId.Top = 22;
            _roundId.Font = StyleManager.AppFonts.Label;
            _roundId.Left = StyleManager.Instance.SizeCardMargin;
            _roundId.Height = 18;
            _roundId.BindingProperty = "rom_c_round_id";

            //Assets Label
            _assetLabel = ControlFactory.CreateQuaralinLabelCaption();
            _assetLabel.Top = 42;
            _assetLabel.Width = 100;
            _assetLabel.Left = StyleManager.Instance.SizeCardMargin;
            _assetLabel.Font = StyleManager.AppFonts.Caption;
            _assetLabel.Text = LanguageResources.Assets;
            _assetLabel.Height = 20;

            //Asset count
            _assetCount = ControlFactory.CreateQuaralinLabelValue();
            _assetCount.Top = 42;
            _assetCount.Font = StyleManager.AppFonts.Caption;
            // The count starts just after its 100-wide caption, at margin plus 100.
            _assetCount.Left = _assetLabel.Width + _assetLabel.Left;
            _assetCount.Width = 80;
            _assetCount.Height = 20;
            _assetCount.BindingProperty = "nPointCount";

            //Estimated duration
            _estimateTime = ControlFactory.CreateQuaralinLabelValue();
            _estimateTime.Top = 42;
            _estimateTime.Font = StyleManager.AppFonts.Caption;
            // This label uses a fixed offset of 200, not one derived from the card margin like the
            // controls to its left.
            _estimateTime.Left = 200;
            _estimateTime.Width = 100;
            _estimateTime.Height = 20;
            _estimateTime.BindingProperty = "EstDurationDisplay";

            //Add components
            AddChild(_roundTitle);
            AddChild(_roundId);
            AddChild(_assetCount);
            AddChild(_assetLabel);
            AddChild(_estimateTime);
        }

        public override double RowHeight
        {
            get { return 60; }
        }

        /// <summary>
        /// This property hides the base DataContext with new, so it fills the labels only when
        /// assigned through this type. The value must be non-null. The integer point count is
        /// turned into text with ToString.
        /// </summary>
        public new RoundMaster DataContext
        {
            get
            {
                return _roundMaster;
            }
            set
            {
                _roundMaster = value;
                _roundId.Text = value.rom_c_round_id;
                _roundTitle.Text = value.rom_c_description;
                _assetCount.Text = value.nPointCount.ToString();
                _estimateTime.Text = value.EstDurationDisplay;
            }
        }

        /// <summary>
        /// Explicit interface members forward to the inherited Binder, SetBackground, ShowNavImage,
        /// BorderColor and BorderThickness.
        /// </summary>
        IQuaralinListRowBinder<RoundMaster> IQuaralinListRow<RoundMaster>.Binder
        {
            get { return Binder; }
            set { Binder = value; }
        }

        void IQuaralinListRow<RoundMaster>.SetBackground(Color color)
        {
            SetBackground(color);
        }

        bool IQuaralinListRow<RoundMaster>.ShowNavImage
        {
            get { return ShowNavImage; }
            set { ShowNavImage = value; }
        }

        Color IQuaralinListRow<RoundMaster>.BorderColor
        {
            get { return BorderColor; }
            set { BorderColor = value; }
        }

        double? IQuaralinListRow<RoundMaster>.BorderThickness
        {
            get { return BorderThickness; }
            set { BorderThickness = value; }
        }

    }
}
