/*
 * Draws a 30-unit-high horizontal strip: question text on the left, a weighted progress bar in the
 * middle, and progress text on the right. Each display property stores its value in a field and
 * copies it to the matching view, so the getters return exactly what was set. PercentComplete is
 * rounded to an int for the bar, whose maximum is 100.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using Android.Graphics.Drawables;
using EvteDex.WorkRequest.Controls;
using ZenleLin.Core.Android.Controls;
using Android.Runtime;

namespace EvteDex.WorkRequest.Android.Controls {
	public class InspectionStatusSection : LinearLayout, IInspectionStatusSection, IQuaralinCustomControl
	{
		TextView _questionsStatus;
		TextView _inspectionStatus;
		global::Android.Widget.ProgressBar _progressBar;

		string _currentQuestionDisplay;
		double _percentComplete;
		string _progressDisplay;

		public InspectionStatusSection() : base(global::Android.App.Application.Context)
		{
			this.LayoutParameters = new LayoutParams (LayoutParams.MatchParent, 30.Scaled());
			this.Orientation = global::Android.Widget.Orientation.Horizontal;
			this.SetVerticalGravity (GravityFlags.CenterVertical);

			_questionsStatus = new TextView (global::Android.App.Application.Context) {
				LayoutParameters = new LayoutParams (50.Scaled(), LayoutParams.WrapContent){ LeftMargin = 14.Scaled()}
			};
			_questionsStatus.SetTextColor (StyleManager.Instance.ColorForeground.ToAndroid());
			_questionsStatus.TextSize = 12;

			_inspectionStatus = new TextView (global::Android.App.Application.Context) {
				LayoutParameters = new LayoutParams (50.Scaled(), LayoutParams.WrapContent){ RightMargin = 14.Scaled()}
			};
			_inspectionStatus.Gravity = GravityFlags.Right;
			_inspectionStatus.TextSize = 12;
			_inspectionStatus.SetTextColor (StyleManager.Instance.ColorForeground.ToAndroid ());

			_progressBar = new global::Android.Widget.ProgressBar (global::Android.App.Application.Context, null, 1) {
				// Zero width with weight 10 lets the bar fill whatever the two fixed 50-unit
				// labels and their 14-unit margins leave.
				LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams (0, 6.Scaled(), 10f)
			};
			_progressBar.ProgressDrawable = global::Android.App.Application.Context.Resources.GetDrawable (Resource.Drawable.DarkProgressBarStyle);
			this.SetBackgroundColor (StyleManager.Instance.ColorHeader2.ToAndroid ());
			_progressBar.Max = 100;

			this.AddView (_questionsStatus);
			this.AddView (_progressBar);
			this.AddView (_inspectionStatus);
		}

		public string CurrentQuestionDisplay
		{
			get { return _currentQuestionDisplay; }
			set { 
				_currentQuestionDisplay = value;
				_questionsStatus.Text = value;
			}
		}

		public double PercentComplete
		{
			get { return _percentComplete;}
			set {
				_percentComplete = value;
				// Convert.ToInt32 rounds half to even, so 42.5 shows 42 and 43.5 shows 44, while
				// the field keeps the exact double. NaN, or a value outside the int range, throws
				// OverflowException.
				_progressBar.Progress = Convert.ToInt32 (value);
			}
		}

		public string ProgressDisplay
		{
			get { return _progressDisplay;}
			set { 
				_progressDisplay = value;
				_inspectionStatus.Text = value;
			}
		}
		public string Caption {get;set;}

		public bool IsEnabled { get; set; }

		public bool IsVisible
		{
			// Only Visible counts as visible, and the setter uses Gone so the strip gives up its
			// height when it is hidden.
			get { return this.Visibility == ViewStates.Visible;}
			set { 
				if(value)
					this.Visibility = ViewStates.Visible;
				else
					this.Visibility = ViewStates.Gone;
			}
		}
		public bool CaptionVisible { get; set; }
		public bool AddSeperator { get; set; }

		public event EventHandler<float> HeightChanged;
	}


}
