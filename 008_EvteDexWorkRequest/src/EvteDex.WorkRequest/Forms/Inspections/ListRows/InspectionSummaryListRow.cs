/*
 * Draws one inspection summary as a 64-high list row with a navigation image. The first line is
 * the bold description, and the second is a fixed localized caption beside the summary's
 * QuestionsAnsweredStatus text. LoadView creates the three labels. The DataContext setter then
 * fills in the description and the status, so LoadView must run first.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;

namespace EvteDex.WorkRequest.Forms.Inspections.ListRows
{
    public class InspectionSummaryListRow : QuaralinListRow<InspectionSummary>, IQuaralinListRow<InspectionSummary>
    {
        private InspectionSummary _inspectionSummary;
        private IQuaralinLabel _description;
        private IQuaralinLabel _questionsText;
        private IQuaralinLabel _questionsCount;

        public InspectionSummaryListRow()
        {

        }

        public override void LoadView()
        {
            _description = ControlFactory.CreateQuaralinLabelCaption();
            _description.Top = 0;
            _description.Left = StyleManager.Instance.SizeCardMargin;
            _description.Height = 36;
            _description.Font = StyleManager.AppFonts.CardCaptionBold;
            _description.BindingProperty = "inm_c_description";

            // The second line starts at Top 34; it holds fixed caption text on the left and, from
            // Left 150, the answered-status text. Its bottom at 34 + 24 = 58 leaves 6 units within
            // the 64-high row.
            _questionsText = ControlFactory.CreateQuaralinLabelValue();
            _questionsText.Top = 34;
            _questionsText.Left = StyleManager.Instance.SizeCardMargin;
            _questionsText.Width = 120;
            _questionsText.Height = 24;
            _questionsText.Text = Resources.LanguageResources.WorkOrderInspectionQuestionCount;

            _questionsCount = ControlFactory.CreateQuaralinLabelCaption();
            _questionsCount.Top = 34;
            _questionsCount.Left = 150;
            _questionsCount.Height = 24;
            // The status is bound as a ready-made string from the summary, not built from counts
            // in this row.
            _questionsCount.BindingProperty = "QuestionsAnsweredStatus";

            AddChild(_description);
            AddChild(_questionsText);
            AddChild(_questionsCount);
        	// The row shows a navigation image.
        	ShowNavImage = true;
        }

        /// <summary>
        /// Only the description and the status text are copied from the summary, and both reads
        /// expect value to be non-null.
        /// </summary>
        public new InspectionSummary DataContext
        {
            get
            {
                return _inspectionSummary;
            }
            set
            {
                _inspectionSummary = value;
                _description.Text = value.inm_c_description;
                _questionsCount.Text = value.QuestionsAnsweredStatus;
            }
        }

        public override double RowHeight
        {
            get { return 64; }
        }
    }
}
