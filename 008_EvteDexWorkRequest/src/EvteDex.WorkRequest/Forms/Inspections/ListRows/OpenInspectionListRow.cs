/*
 * Shows one open inspection as a fixed-height list row made of five labels. LoadView creates and
 * places the labels and adds them as children. The DataContext setter then writes the summary's
 * description, inspection id, question count and estimated duration straight into those labels.
 * Because the setter reads the labels, LoadView has to run before any summary is assigned, or the
 * setter hits null fields.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Inspections.ReadOnlyViews;

namespace EvteDex.WorkRequest.Forms.Inspections.ListRows
{
    public class OpenInspectionListRow : QuaralinListRow<InspectionSummary>, IQuaralinListRow<InspectionSummary>
    {
        InspectionSummary _inspectionSummary;

        IQuaralinLabel _description;
        IQuaralinLabel _questionsText;
        IQuaralinLabel _inspectionId;
        IQuaralinLabel _questionsCount;
        IQuaralinLabel _inspectionTime;
        

        public OpenInspectionListRow()
        {
            
        }

        /// <summary>
        /// Lays the labels out in three lines, at tops 4, 36 and 62. Every label starts at left 14,
        /// except the two value labels on the last line, which sit at 110 and 260.
        /// </summary>
        public override void LoadView()
        {
            _description = this.ControlFactory.CreateQuaralinLabelCaption();
            _description.Top = 4;
            _description.Left = 14;
            _description.Height = 36;
            _description.Font = StyleManager.AppFonts.AMDocsBold32;
            // Each BindingProperty names a member of the bound summary. The questions label
            // further down sets Text from a resource string instead, so it reads the same on every
            // row.
            _description.BindingProperty = "inm_c_description";



            _inspectionId = this.ControlFactory.CreateQuaralinLabelValue();
            _inspectionId.Top = 36;
            _inspectionId.Left = 14;
            _inspectionId.Height = 24;
            _inspectionId.BindingProperty = "inm_c_inspectionid";
            
            
            
            _questionsText = this.ControlFactory.CreateQuaralinLabelValue();
            _questionsText.Top = 62;
            _questionsText.Left = 14;
            _questionsText.Width = 120;
            _questionsText.Height = 24;
            _questionsText.Text = global::EvteDex.WorkRequest.Resources.LanguageResources.InspectionsQuestions;
            

            _questionsCount = this.ControlFactory.CreateQuaralinLabelCaption();
            _questionsCount.Top = 62;
            _questionsCount.Left = 110;
            _questionsCount.Width = 140;
            _questionsCount.Height = 24;
            _questionsCount.BindingProperty = "QuestionsAnsweredStatus";

            _inspectionTime = this.ControlFactory.CreateQuaralinLabelValue();
            _inspectionTime.Top = 62;
            _inspectionTime.Left = 260;
            _inspectionTime.Width = 80;
            _inspectionTime.Height = 24;
            _inspectionTime.BindingProperty = "EstimatedDuration";



            this.AddChild(_description);
            this.AddChild(_inspectionId);
            this.AddChild(_questionsText);
            this.AddChild(_questionsCount);
            this.AddChild(_inspectionTime);


        }

        /// <summary>
        /// Declared with new, so it hides the base DataContext. Its setter only runs when the row
        /// is assigned through this type. A null summary throws on the first member read.
        /// </summary>
        public new InspectionSummary DataContext {
            get { return _inspectionSummary; }
            set {
                _inspectionSummary = value;
                _questionsCount.Text = value.nQuestionCount.ToString();
                _description.Text = value.inm_c_description;
                _inspectionId.Text = value.inm_c_inspectionid;
                _inspectionTime.Text = value.EstimatedDuration;
            }
        }

        /// <summary>
        /// Fixed at 94. The lowest labels start at 62 and are 24 high, so they end at 86, which
        /// leaves 8 units below them.
        /// </summary>
        public override double RowHeight
        {
            get
            {
                return 94;
            }
        }
    }
}
