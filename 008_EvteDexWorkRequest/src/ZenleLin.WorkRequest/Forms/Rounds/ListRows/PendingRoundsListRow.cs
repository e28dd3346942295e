/*
 * Lays out one list row for a round history summary as four stacked labels: a title, a subtitle, a
 * points-scanned line and an inspections line. LoadView creates the labels at fixed positions.
 * Setting DataContext copies the summary's fields into their Text. RowHeight is fixed to fit that
 * layout.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Rounds.ReadOnlyViews;

namespace EvteDex.WorkRequest.Forms.Rounds.ListRows
{
    public class PendingRoundsListRow : QuaralinListRow<RoundHistoryMasterSummary>, IQuaralinListRow<RoundHistoryMasterSummary>
    {
        IQuaralinLabel _roundTitle;
        IQuaralinLabel _roundSubTitle;
        IQuaralinLabel _roundScanned;
        IQuaralinLabel _roundInspections;

        RoundHistoryMasterSummary _roundMaster;

        /// <summary>
        /// Must run before DataContext is set, because the setter writes to these labels and would
        /// fail on null fields otherwise.
        /// </summary>
        public override void LoadView()
        {
            _roundTitle = ControlFactory.CreateQuaralinLabelValue();
            // The labels sit at tops 6, 32, 55 and 75 with height 24, so the last one ends at 99,
            // just inside the fixed row height of 100.
            _roundTitle.Top = 6;
            _roundTitle.Left = 14;
            _roundTitle.Width = 320;
            _roundTitle.Height = 24;
            _roundTitle.BindingProperty = "rom_c_description";

            _roundSubTitle = ControlFactory.CreateQuaralinLabelCaption();
            _roundSubTitle.Top = 32;
            // Only the title keeps the factory's default font, and the three lower lines use the
            // small font.
            _roundSubTitle.Font = StyleManager.AppFonts.Small;
            _roundSubTitle.Left = 20;
            _roundSubTitle.Width = 320;
            _roundSubTitle.Height = 24;
            _roundSubTitle.BindingProperty = "rom_c_description";

            _roundScanned = ControlFactory.CreateQuaralinLabelCaption();
            _roundScanned.Top = 55;
            _roundScanned.Font = StyleManager.AppFonts.Small;
            _roundScanned.Left = 20;
            _roundScanned.Width = 320;
            _roundScanned.Height = 24;
            _roundScanned.BindingProperty = "cPointsScanned";

            _roundInspections = ControlFactory.CreateQuaralinLabelCaption();
            _roundInspections.Top = 75;
            _roundInspections.Font = StyleManager.AppFonts.Small;
            _roundInspections.Left = 20;
            _roundInspections.Width = 320;
            _roundInspections.Height = 24;
            _roundInspections.BindingProperty = "cInspections";

            AddChild(_roundTitle);
            AddChild(_roundSubTitle);
            AddChild(_roundScanned);
            AddChild(_roundInspections);
        }

        /// <summary>
        /// A constant height, so every row is the same size whatever text it holds.
        /// </summary>
        public override double RowHeight
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Declared with new, so this setter runs only when the row is used through this class's
        /// type, not through the QuaralinListRow base.
        /// </summary>
        public new RoundHistoryMasterSummary DataContext
        {
            get
            {
                return _roundMaster;
            }
            set
            {
                // A null value is stored here, then the next line throws, so the labels keep their
                // previous text.
                _roundMaster = value;
                _roundTitle.Text = value.rom_c_description;
                _roundSubTitle.Text = value.rom_c_round_id;
                _roundScanned.Text = value.cPointsScanned;
                _roundInspections.Text = value.cInspections;
            }
        }
    }
}
