namespace ZenleLin.Core.Android.Elements
{
    using System;

    using global::Android.App;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Graphics.Drawables;
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Text;
    using global::Android.Util;
    using global::Android.Views;
    using global::Android.Views.InputMethods;
    using global::Android.Widget;
    using ZenleLin.Core.AppServices;
    using ZenleLin.Core.Elements;
    using ZenleLin.Core.Resources;
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Droid.Views;
    
    using LayoutParams = global::Android.Views.ViewGroup.LayoutParams;

    /// <summary>
    /// The android implementation of the quaralin entry element
    /// </summary>
    public class QuaralinEntryElement : QuaralinElement, IQuaralinEntryElement
    {
        /// <summary>
        /// The edit text
        /// </summary>
        private EditText _editText;

        /// <summary>
        /// The _keyboard type
        /// </summary>
        private KeyboardTypes _keyboardType;

        /// <summary>
        /// The return key type
        /// </summary>
        private ReturnKeyType _returnKeyType;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuaralinEntryElement" /> class.
        /// </summary>
        public QuaralinEntryElement() : base(Application.Context)
        {
            this.Orientation = Orientation.Vertical;

            this._caption = new TextView(Application.Context);
            this._caption.SetTextColor(global::Android.Graphics.Color.White);
            this._caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
            _caption.SetTextSize(ComplexUnitType.Dip, StyleManager.Instance.FontSizeLabel.FontSize());

            this._caption.LayoutParameters = new LinearLayout.LayoutParams(-1, LayoutParams.WrapContent)
            {
                TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                BottomMargin = 0
            };

            LayoutInflater service = Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
            this._editText = service.Inflate(Resource.Layout.QuaralinTextView, null) as EditText;
            this._editText.SetImeActionLabel("Done", ImeAction.Done);
            Drawable d = this.Resources.GetDrawable(Resource.Drawable.EditTextBackground);            

            this._editText.SetHintTextColor(StyleManager.Instance.ColorForegroundSubtle.ToAndroid());
            this._editText.Background = d;
            this._editText.InputType = InputTypes.ClassText;
            this._editText.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            _editText.SetTextSize(ComplexUnitType.Dip, StyleManager.Instance.FontSizeValue.FontSize());
            this._editText.SetPadding(StyleManager.Instance.SizeCardMargin.Scaled(), 2.Scaled(), StyleManager.Instance.SizeCardMargin.Scaled(), 2.Scaled());
            this._editText.LayoutParameters = new LinearLayout.LayoutParams(-1, LayoutParams.WrapContent)
            {
                TopMargin = 2.Scaled(),
                LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled()
            };            

            this._editText.EditorAction += new System.EventHandler<TextView.EditorActionEventArgs>(_editText_EditorAction);
            this._editText.ImeOptions = ImeAction.None;
            this._editText.TextChanged += _editText_TextChanged;

            this.AddView(this._caption);
            this.AddView(this._editText);
        }   

        /// <summary>
        /// Occurs when [value changed].
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Editexts the Action.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TextView.EditorActionEventArgs"/> instance containing the event data.</param>
        void _editText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {            
            if (this.ReturnKeyCommand != null && this.ReturnKeyCommand.CanExecute())
            {
                this.ReturnKeyCommand.Execute();
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the _editText control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        void _editText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, null);
            }
        }

        /// <summary>
        /// Gets or sets the type of the keyboard.
        /// </summary>
        /// <value>
        /// The type of the keyboard.
        /// </value>
        public KeyboardTypes KeyboardType
        {
            get
            {
                return _keyboardType;
            }

            set
            {
                _keyboardType = value;
                if (value == KeyboardTypes.Normal)
                {
                    this._editText.InputType = InputTypes.ClassText;
                    return;
                }

                this._editText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
            }
        }

        /// <summary>
        /// Gets or sets the place holder.
        /// </summary>
        /// <value>
        /// The place holder.
        /// </value>
        public string PlaceHolder
        {
            get
            {
                return this._editText.Hint;
            }

            set
            {
                this._editText.Hint = value == null ? string.Empty : value.ToLower();
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <returns></returns>
        public object GetValue()
        {
            return this._editText.Text;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void SetValue(object obj)
        {
            if (obj is string && obj != null && this._editText.Text != obj.ToString())
            {
                this._editText.Text = obj.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            get
            {
                return this._editText.Text;
            }

            set
            {
                if (this._editText.Text == value)
                {
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    this._editText.Text = string.Empty;
                }
                else
                {
                    this._editText.Text = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is password.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is password; otherwise, <c>false</c>.
        /// </value>
        public bool IsPassword
        {
            get
            {
                return this._editText.InputType.HasFlag(InputTypes.TextVariationPassword);
            }

            set
            {
                if (value)
                {
                    this._editText.InputType |= InputTypes.TextVariationPassword;
                }
                else
                {
                    if (this._editText.InputType.HasFlag(InputTypes.TextVariationPassword))
                    {
                        this._editText.InputType ^= InputTypes.TextVariationPassword;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic correction].
        /// </summary>
        /// <value>
        /// <c>true</c> if [automatic correction]; otherwise, <c>false</c>.
        /// </value>
        public bool AutoCorrect
        {
            get
            {
                return this._editText.InputType.HasFlag(InputTypes.TextFlagAutoCorrect);
            }

            set
            {
                if (value)
                {
                    this._editText.InputType |= InputTypes.TextFlagAutoCorrect;
                }
                else
                {
                    if (this._editText.InputType.HasFlag(InputTypes.TextFlagAutoCorrect))
                    {
                        this._editText.InputType ^= InputTypes.TextFlagAutoCorrect;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic captilize].
        /// </summary>
        /// <value>
        /// <c>true</c> if [automatic captilize]; otherwise, <c>false</c>.
        /// </value>
        public bool AutoCaptilize
        {
            get
            {
                return this._editText.InputType.HasFlag(InputTypes.TextFlagCapWords);
            }

            set
            {
                if (value)
                {
                    this._editText.InputType |= InputTypes.TextFlagCapWords;
                }
                else
                {
                    if (this._editText.InputType.HasFlag(InputTypes.TextFlagCapWords))
                    {
                        this._editText.InputType ^= InputTypes.TextFlagCapWords;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the return key command.
        /// </summary>
        /// <value>
        /// The return key command.
        /// </value>
        public IMvxCommand ReturnKeyCommand { get; set; }

        /// <summary>
        /// Gets or sets the type of the return key.
        /// </summary>
        /// <value>
        /// The type of the return key.
        /// </value>
        public ReturnKeyType ReturnKeyType
        {
            get
            {
                return this._returnKeyType;
            }

            set
            {
                this._returnKeyType = value;
                switch (this._returnKeyType)
                {
                    case ReturnKeyType.Done:
                        this._editText.SetImeActionLabel(LanguageResources.Common_Done, ImeAction.Next);
                        break;
                    case ReturnKeyType.Next:
                        this._editText.SetImeActionLabel(LanguageResources.Common_Next, ImeAction.Next);
                        break;
                    case ReturnKeyType.Search:
                        this._editText.SetImeActionLabel(LanguageResources.Common_Search, ImeAction.Search);
                        break;
                    case ReturnKeyType.Enter:
                        this._editText.SetImeActionLabel(LanguageResources.Common_Enter, ImeAction.None);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is focus.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is focus; otherwise, <c>false</c>.
        /// </value>
        public bool IsFocus 
        { 
            get
            {
                return this._editText.IsFocused;
            }

            set
            {
                if (value)
                {
                    this._editText.RequestFocus();
                }
                else
                {
                    this._editText.ClearFocus();
                }
            }
        }
    }
}
