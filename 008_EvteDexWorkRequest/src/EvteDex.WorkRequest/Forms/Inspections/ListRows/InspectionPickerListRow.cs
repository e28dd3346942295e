/*
 * Draws one inspection summary as a 70-high row in the inspection picker. The first line is the
 * bold description, the second the inspection id, and the third a fixed caption followed by the
 * question count and the estimated duration. LoadView creates the five labels. The DataContext
 * setter then copies the summary's values into them, so LoadView must run first.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;

namespace EvteDex.WorkRequest.Forms.Inspections.ListRows
{
	public class InspectionPickerListRow : QuaralinListRow<InspectionSummary>, IQuaralinListRow<InspectionSummary>
	{
		private InspectionSummary _inspectionSummary;
		private IQuaralinLabel _description;
		private IQuaralinLabel _inspectionId;
		private IQuaralinLabel _questionsText;
		private IQuaralinLabel _questionsCount;
		private IQuaralinLabel _estimatedDuration;

		public InspectionPickerListRow()
		{

		}

		public override void LoadView()
		{
			// The text lines are stacked at Top 0, 24 and 48, and each is 24 high.
			_description = ControlFactory.CreateQuaralinLabelValue();
			_description.Left = StyleManager.Instance.SizeCardMargin;
			_description.FontFamily = StyleManager.AppFontFamily.Bold;
			_description.Height = 24;
			_description.Font = StyleManager.AppFonts.CardValue;
			// BindingProperty names the summary member this label maps to, and the DataContext
			// setter also writes that member's value directly.
			_description.BindingProperty = "inm_c_description";

			_inspectionId = ControlFactory.CreateQuaralinLabelValue();
			_inspectionId.Top = 24;
			_inspectionId.Font = StyleManager.AppFonts.CardValue;
			_inspectionId.Left = StyleManager.Instance.SizeCardMargin;
			_inspectionId.Height = 24;
			_inspectionId.BindingProperty = "inm_c_inspectionid";

			_questionsText = ControlFactory.CreateQuaralinLabelCaption();
			_questionsText.Top = 48;
			_questionsText.Left = StyleManager.Instance.SizeCardMargin;
			_questionsText.Width = 120;
			_questionsText.Height = 24;
			_questionsText.Text = Resources.LanguageResources.InspectionsQuestions;

			// Left 120 puts the count just after the 120-wide caption, and the duration at 240
			// begins after the count ends at 120 + 80 = 200.
			_questionsCount = ControlFactory.CreateQuaralinLabelValue();
			_questionsCount.Top = 48;
			_questionsCount.Left = 120;
			_questionsCount.Width = 80;
			_questionsCount.Height = 24;
			_questionsCount.BindingProperty = "nQuestionCount";

			_estimatedDuration = ControlFactory.CreateQuaralinLabelValue();
			_estimatedDuration.Top = 48;
			_estimatedDuration.Left = 240;
			_estimatedDuration.Width = 100;
			_estimatedDuration.Height = 24;
			_estimatedDuration.BindingProperty = "EstimatedDuration";

			AddChild(_description);
			AddChild(_inspectionId);
			AddChild(_questionsText);
			AddChild(_questionsCount);
			AddChild(_estimatedDuration);
		}

		/// <summary>
		/// Every field of value is read here, so the setter expects a non-null summary, and the
		/// caption label is never touched.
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
				_inspectionId.Text = value.inm_c_inspectionid;

				// The numeric count is shown as text; for example, 5 becomes "5".
				_questionsCount.Text = value.nQuestionCount.ToString();
				_estimatedDuration.Text = value.EstimatedDuration;
			}
		}

		public override double RowHeight
		{
			get { return 70; }
		}
	}
}
