/*
 * Builds a question row in code: a vertical container holding the question text and a red "notes
 * required" line, beside a narrow column with a round tap target and an NA caption. Tapping the
 * target flips IsNAed, which swaps the drawable, and then passes the new state to
 * NAChangedCommand. Setting IsNAed from code only changes the image and never runs the command.
 * IsNA_able and ShowRequiredNotesWarning collapse their parts with Gone, so the remaining views
 * take up the freed space.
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
using Android.Runtime;
using ZenleLin.Core.Android.Controls;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Controls;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.Android.Controls
{
    public class InspectionQuestion : QuaralinControl, IInspectionQuestion, IQuaralinCustomControl
    {
        TextView _question;
        TextView _notesRequiredLabel;
        global::Android.Widget.ImageView _isNA;
        LinearLayout _naContainer;
        LinearLayout _questionContainer;

        /// <summary>
        /// Backing state for IsNAed, which stays in step with the image shown in _isNA.
        /// </summary>
        bool _isNAChecked;

        public InspectionQuestion()
        {
            _question = new TextView(global::Android.App.Application.Context);
            _question.Gravity = GravityFlags.Top;
            _question.TextSize = StyleManager.Instance.FontSizeValue.FontSize();
            _question.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            _question.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            _isNA = new global::Android.Widget.ImageView(global::Android.App.Application.Context);
            _isNA.LayoutParameters = new LayoutParams(32.Scaled(), 32.Scaled());
            // Starts unchecked, matching the default false of _isNAChecked.
            _isNA.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.RoundEmpty));
            _isNA.Touch += _isNA_Touch;
            _questionContainer = new LinearLayout(global::Android.App.Application.Context);
            // Zero width plus weight .9 makes the question column take whatever width the fixed
            // 50-unit NA column leaves.
            _questionContainer.LayoutParameters =  new LayoutParams(0, LayoutParams.WrapContent, .9f);
            _questionContainer.Orientation = global::Android.Widget.Orientation.Vertical;
            _naContainer = new LinearLayout(global::Android.App.Application.Context);
            _naContainer.LayoutParameters = new LayoutParams(50.Scaled(), LayoutParams.WrapContent);
            _naContainer.Orientation = global::Android.Widget.Orientation.Vertical;
            var tv =new TextView(global::Android.App.Application.Context);
            tv.LayoutParameters = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            tv.TextSize = StyleManager.Instance.FontSizeValue.FontSize();
            tv.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            tv.Text = LanguageResources.RoundAssetInspectionNA;
            _notesRequiredLabel = new TextView(global::Android.App.Application.Context);
            _notesRequiredLabel.Text = "* notes are required";
            _notesRequiredLabel.SetTextColor(ZenleLin.Core.AppServices.Color.ColorFromARGB(255, 255, 0, 0).ToAndroid());
            _notesRequiredLabel.TextSize = StyleManager.Instance.FontSizeValue.FontSize();
            _notesRequiredLabel.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            _questionContainer.AddView(_question);
            _questionContainer.AddView(_notesRequiredLabel);
            _naContainer.AddView(_isNA);
            _naContainer.AddView(tv);

            // The row content is pinned to the top right, so the NA column lines up with the first
            // line of a question that wraps.
            this.SetGravity(GravityFlags.Top | GravityFlags.Right);
            this.Background = null;
            this.AddView(_questionContainer);
            this.AddView(_naContainer);
        }

        /// <summary>
        /// Touch fires for every motion event, so only the finger-up event toggles the state. A
        /// press and release then flips it once, not twice.
        /// </summary>
        void _isNA_Touch(object sender, global::Android.Views.View.TouchEventArgs e)
        {
            // Masking drops the pointer-index bits, so a secondary finger lifting reports
            // PointerUp and does not match Up.
            var action = e.Event.Action & MotionEventActions.Mask;
            switch (action)
            {
                case MotionEventActions.Up:
                    // The setter updates the image before the command runs, so the command sees
                    // the new value, for example true after tapping an empty circle.
                    this.IsNAed = !this.IsNAed;
                    // With no command bound, or one that refuses to run, the tap still toggles the
                    // visual state.
                    if (NAChangedCommand != null && NAChangedCommand.CanExecute())
                    {
                        NAChangedCommand.Execute(_isNAChecked);
                    }
                    break;
            }
        }

        public string QuestionText
        {
            get { return _question.Text; }
            set { _question.Text = value; }
        }
        public bool IsNAed
        {
            get
            {
                return _isNAChecked;
            }
            set
            {
                // The field is stored first because the getter and the touch handler read it.
                _isNAChecked = value;
                if (_isNAChecked)
                {
                    _isNA.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.Round));
                }
                else
                {
                    _isNA.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.RoundEmpty));
                }
            }
        }

        /// <summary>
        /// Reports true only while the NA column is Visible. Invisible would also read false, but
        /// the setter only ever uses Visible or Gone.
        /// </summary>
        public bool IsNA_able
        {
            get
            {
                return _naContainer.Visibility == ViewStates.Visible;
            }
            set
            {
                if (value)
                    _naContainer.Visibility = ViewStates.Visible;
                else
                    _naContainer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Receives the NA state after each user tap, never after changes made from code.
        /// </summary>
        public MvxCommand<bool> NAChangedCommand
        {
            get;
            set;
        }


        /// <summary>
        /// Gone, rather than Invisible, removes the warning line's height from the question column
        /// when it is hidden.
        /// </summary>
        public bool ShowRequiredNotesWarning
        {
            get
            {
                return _notesRequiredLabel.Visibility == ViewStates.Visible;
            }
            set
            {
                if (value)
                    _notesRequiredLabel.Visibility = ViewStates.Visible;
                else
                    _notesRequiredLabel.Visibility = ViewStates.Gone;
            }
        }
    }
}
