// Stand-in for Android.Widget.TextView, EditText, Button and CheckedTextView (Mono.Android): text views keep their
// text, hint, colours, size, typeface, gravity, input type and line settings; every setting of Text raises TextChanged
// (as Android's setText does, also for the same text), and OnEditorAction raises EditorAction. A device program types
// into an EditText by tapping it (a first tap focuses it, as on Android) and setting its Text.
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        #region Fields

        string _text = string.Empty;
        ComplexUnitType _textSizeUnit = ComplexUnitType.Sp;
        float _textSize = 14f;
        internal int _minLines;
        internal int _maxLines = int.MaxValue;
        internal bool _singleLine;
        internal string _imeActionLabel;
        internal ImeAction _imeActionId;

        #endregion

        #region Constructors

        public TextView(Context context)
            : base(context)
        {
            Gravity = GravityFlags.Top | GravityFlags.Left;
            Typeface = Typeface.Default;
            CurrentTextColor = Color.Black;
            CurrentHintTextColor = Color.DarkGray;
        }

        #endregion

        #region Events

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        #endregion

        #region State

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                var before = _text;
                _text = value ?? string.Empty;
                TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, before.Length, _text.Length));
            }
        }

        public string Hint { get; set; }

        public int CurrentTextColor { get; private set; }

        public int CurrentHintTextColor { get; private set; }

        public TextUtils.TruncateAt? Ellipsize { get; set; }

        public GravityFlags Gravity { get; set; }

        public ImeAction ImeOptions { get; set; }

        public InputTypes InputType { get; set; }

        /// <summary>The text size in pixels (set in scaled pixels, as Android does).</summary>
        public float TextSize
        {
            get { return TypedValue.ApplyDimension(_textSizeUnit, _textSize, Resources.DisplayMetrics); }
            set { SetTextSize(ComplexUnitType.Sp, value); }
        }

        public Typeface Typeface { get; set; }

        public TextPaint Paint
        {
            get
            {
                // A new paint is built on each read, so changes made to it do not reach the view;
                // Android's Paint returns the view's own paint, and changes to it show.
                var paint = new TextPaint { TextSize = TextSize, Color = new Color(CurrentTextColor) };
                paint.SetTypeface(Typeface);
                return paint;
            }
        }

        #endregion

        #region Methods

        public void SetHeight(int pixels)
        {
            _fixedHeight = pixels;
        }

        public void SetHintTextColor(Color color)
        {
            CurrentHintTextColor = color;
        }

        public void SetImeActionLabel(string label, ImeAction actionId)
        {
            _imeActionLabel = label;
            _imeActionId = actionId;
        }

        public void SetLines(int lines)
        {
            _minLines = lines;
            _maxLines = lines;
        }

        public void SetMaxLines(int maxLines)
        {
            _maxLines = maxLines;
        }

        public void SetMinLines(int minLines)
        {
            _minLines = minLines;
        }

        public void SetSingleLine(bool singleLine)
        {
            _singleLine = singleLine;
            if (singleLine)
            {
                SetLines(1);
            }
            else
            {
                _maxLines = int.MaxValue;
            }
        }

        public void SetText(ICharSequence text, BufferType type)
        {
            // Only the plain string is kept and the buffer type is ignored; Android keeps the
            // styling spans of a Spanned text.
            Text = text?.ToString();
        }

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color;
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            _textSizeUnit = unit;
            _textSize = size;
        }

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            Typeface = Typeface.Create(tf, style);
        }

        /// <summary>The keyboard's action key (Done, Next, Search...) was pressed in this view.</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            // Only the event is raised here; when no handler takes the action, Android itself
            // moves the focus on Next and closes the keyboard on Done, which this stub does not
            // do.
            EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode));
        }

        #endregion

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId)
            {
                Handled = handled;
                ActionId = actionId;
            }

            public ImeAction ActionId { get; }

            public bool Handled { get; set; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
            Clickable = true;
            Focusable = true;
            _focusableInTouchMode = true;
            InputType = InputTypes.ClassText;
        }
    }

    public class Button : TextView
    {
        public Button(Context context)
            : base(context)
        {
            Clickable = true;
            Focusable = true;
            Gravity = GravityFlags.Center;
        }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context)
            : base(context)
        {
        }
    }
}
