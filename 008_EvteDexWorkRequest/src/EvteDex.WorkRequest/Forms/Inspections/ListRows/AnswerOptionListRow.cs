/*
 * Draws one answer option as a 40-high list row with its description and a selection marker.
 * Multiple-choice questions get a checkbox pair and every other question type gets a radio pair.
 * LoadView creates the label and four hidden marker images. The DataContext setter then fills the
 * description, subscribes to the option's PropertyChanged and sets which marker shows. Each later
 * change to "Selected" re-runs SetCheckedStatus. LoadView must run before DataContext is assigned,
 * because the setter writes to controls that LoadView creates.
 */
using System;
using System.ComponentModel;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using EvteDex.WorkRequest.Models.Inspections;

namespace EvteDex.WorkRequest.Forms.Inspections.ListRows
{
	public class AnswerOptionListRow : QuaralinListRow<AnswerOption>, IQuaralinListRow<AnswerOption>
	{
		private IQuaralinLabel _optionDisplay;
		private IQuaralinImage _checkedImageChecked;
		private IQuaralinImage _checkedImageUnchecked;
		private IQuaralinImage _radioImageOn;
		private IQuaralinImage _radioImageOff;
		private AnswerOption _dataContext;

		public AnswerOptionListRow()
		{
		}

		/// <summary>
		/// This property hides the base DataContext with `new`, so its setter runs only when the
		/// row is assigned through this type. For a null value the field is cleared first, reading
		/// Description then throws and the catch swallows it, so no handler is attached.
		/// SetCheckedStatus then returns early because DataContext is null.
		/// </summary>
		public new AnswerOption DataContext
		{
			get { return _dataContext; }
			set
			{
				try
				{
					_dataContext = value;
					_optionDisplay.Text = value.Description;
                    _dataContext.PropertyChanged += _dataContext_PropertyChanged;
				}
				catch (Exception)
				{
				}
                SetCheckedStatus();
			}
		}

        /// <summary>
        /// Shows exactly one image of the pair that fits the question type. For example, a Multiple
        /// question with Selected true shows the checked image and hides the unchecked one. A
        /// Single question with Selected false shows radio-off instead. Nothing changes if there is
        /// no option or the option has no question.
        /// </summary>
        private void SetCheckedStatus()
        {
            if (DataContext == null || DataContext.Question == null)
            {
                return;
            }
            switch (DataContext.Question.QuestionType)
            {
                case Question.QuestionTypes.Number:
                case Question.QuestionTypes.OK:
                case Question.QuestionTypes.Photo:
                case Question.QuestionTypes.Single:
                    _radioImageOn.IsVisible = DataContext.Selected;
                    _radioImageOff.IsVisible = !DataContext.Selected;
                    break;
                case Question.QuestionTypes.Multiple:
                    _checkedImageChecked.IsVisible = DataContext.Selected;
                    _checkedImageUnchecked.IsVisible = !DataContext.Selected;
                    break;
                // Unlisted question types fall back to the same radio markers as Single.
                default:
                    _radioImageOn.IsVisible = DataContext.Selected;
                    _radioImageOff.IsVisible = !DataContext.Selected;
                    break;
            }
        }

        /// <summary>
        /// Only a change to "Selected" refreshes the markers; other property changes on the option
        /// are ignored.
        /// </summary>
        void _dataContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected" && DataContext != null && DataContext.Question != null)
            {
                SetCheckedStatus();
            }
        }

		/// <summary>
		/// The fixed 40 fits the controls: the label spans 2 to 38, and the 24-high images at Top 8
		/// leave 8 units above and below.
		/// </summary>
		public override double RowHeight
		{
			get { return 40; }
		}

		public override void LoadView()
		{
			_optionDisplay = ControlFactory.CreateQuaralinLabelValue();
			// Starting the text at 50 leaves space on its left for the 24-wide marker images.
			_optionDisplay.Left = 50;
			_optionDisplay.Top = 2;
			_optionDisplay.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.Left;
			_optionDisplay.Width = 250;
			_optionDisplay.Height = 36;
			_optionDisplay.Color = StyleManager.Instance.ColorTint;
			_optionDisplay.Font = StyleManager.AppFonts.CardValue;
            _optionDisplay.BindingProperty = "Description";

			// All four images share the same position and start hidden, and SetCheckedStatus later
			// makes one image of the right pair visible. None of them is clickable.
			_checkedImageChecked = ControlFactory.CreateQuaralinImage();
			_checkedImageChecked.ImageName = "InspectionChecked";
			_checkedImageChecked.Left = StyleManager.Instance.SizeCardMargin;
			_checkedImageChecked.Top = 8;
			_checkedImageChecked.Clickable = false;
			_checkedImageChecked.Width = 24;
			_checkedImageChecked.Height = 24;
			_checkedImageChecked.IsVisible = false;
			_checkedImageChecked.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.None;
			_checkedImageChecked.VisibilityBindingProperty = "Selected";

			_checkedImageUnchecked = ControlFactory.CreateQuaralinImage();
			_checkedImageUnchecked.ImageName = "InspectionUnchecked";
			_checkedImageUnchecked.Left = StyleManager.Instance.SizeCardMargin;
			_checkedImageUnchecked.Top = 8;
			_checkedImageUnchecked.Clickable = false;
			_checkedImageUnchecked.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.None;
			_checkedImageUnchecked.Width = 24;
			_checkedImageUnchecked.Height = 24;
			_checkedImageUnchecked.IsVisible = false;
            _checkedImageUnchecked.VisibilityBindingProperty = "Selected";

			_radioImageOn = ControlFactory.CreateQuaralinImage();
			_radioImageOn.ImageName = "InspectionRadioOn";
			_radioImageOn.Left = StyleManager.Instance.SizeCardMargin;
			_radioImageOn.Top = 8;
			_radioImageOn.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.None;
			_radioImageOn.Width = 24;
			_radioImageOn.Clickable = false;
			_radioImageOn.Height = 24;
			_radioImageOn.IsVisible = false;
			_radioImageOn.VisibilityBindingProperty = "Selected";

			_radioImageOff = ControlFactory.CreateQuaralinImage();
			_radioImageOff.ImageName = "InspectionRadioOff";
			_radioImageOff.Left = StyleManager.Instance.SizeCardMargin;
			_radioImageOff.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.None;
			_radioImageOff.Width = 24;
			_radioImageOff.Top = 8;
			_radioImageOff.Clickable = false;
			_radioImageOff.Height = 24;
            _radioImageOff.IsVisible = false;
			_radioImageOff.VisibilityBindingProperty = "Selected";

			this.BorderColor = StyleManager.Instance.ColorTint;
			this.BorderThickness = 2;

			AddChild(_optionDisplay);
			AddChild(_checkedImageChecked);
			AddChild(_checkedImageUnchecked);
			AddChild(_radioImageOn);
			AddChild(_radioImageOff);
		}
	}
}
