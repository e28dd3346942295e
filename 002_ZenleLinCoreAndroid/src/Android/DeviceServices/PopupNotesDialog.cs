/*
 * Builds, entirely in code, an Android dialog for editing a block of notes: a centred title, a
 * multi-line text box and a row with OK and Cancel buttons, stacked vertically in one container.
 * The constructor creates and wires every view, OnCreate installs the container as the dialog's
 * content, and Show stretches the window to full width, focuses the editor and forces the soft
 * keyboard up. The button handlers only raise OkClicked or CancelledClicked and neither dismisses
 * the dialog, so the subscriber reads Contents and closes it. HelpText and Contents read and write
 * the title and editor text directly.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ZenleLin.Core.AppServices;
using Android.Text;
using Android.OS;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class PopupNotesDialog : Dialog
    {
        private TextView _title;
        private EditText _notesEditor;
        private Button _ok;
        private Button _cancel;
        /// <summary>
        /// Root vertical layout filled by the constructor and handed to SetContentView in OnCreate.
        /// </summary>
        public LinearLayout _container;

        public event EventHandler CancelledClicked;
        public event EventHandler OkClicked;

        /// <summary>
        /// Waits 250 ms before moving focus to the editor. Being async void, it returns to its
        /// caller at the await and cannot be awaited.
        /// </summary>
        private async void SetNotesFocusAysnc()
        {
            await Task.Delay(250);
            _notesEditor.RequestFocus();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The constructor runs before OnCreate, so _container already holds the title, editor
            // and button row here.
            SetContentView(_container);
        }

        public PopupNotesDialog(Activity activity) : base(activity)
        {
            _container = new LinearLayout(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent)
            };
            // Min width of the popup notes dialog must be
            // rendered to the size expected on the device to keep 
            // EDitText and this dialog aligned to the same size.
            _container.SetMinimumWidth(300.Scaled());
            _container.SetBackgroundColor(StyleManager.Instance.ColorBackground.ToAndroid());
            _container.Orientation = Orientation.Vertical;

            // LinearLayout defaults to horizontal orientation, so this holds OK and Cancel side by
            // side under the editor.
            var _buttons = new LinearLayout(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent)
                {
                    BottomMargin = 10.Scaled(),
                }
            };
            _title = new TextView(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent)
                {
                    TopMargin = 5.Scaled(),
                    LeftMargin = 10.Scaled(),
                    BottomMargin = 5.Scaled(),
                    RightMargin = 10.Scaled(),
                }
            };
            _title.SetTextColor(StyleManager.Instance.ColorHeaderTitle.ToAndroid());
            _title.Gravity = GravityFlags.Center;
            _notesEditor = new EditText(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 120.Scaled())
                {
                    TopMargin = 5.Scaled(),
                    LeftMargin = 10.Scaled(),
                    BottomMargin = 5.Scaled(),
                    RightMargin = 10.Scaled(),
                }
            };
            // Top gravity keeps typed text starting at the top of the fixed 120-scaled-high box
            // instead of its vertical middle.
            _notesEditor.Gravity = GravityFlags.Top;

            _notesEditor.SetBackgroundResource(Resource.Drawable.EditTextBackground);
            _notesEditor.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            // Zero width with weight 0.5, matching Cancel, makes the two buttons share the row
            // equally whatever their label lengths.
            _ok = new Button(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.WrapContent, 0.5f)
                {
                    TopMargin = 2.Scaled(),
                    BottomMargin = 2.Scaled(),
                    LeftMargin = 10.Scaled(),
                    RightMargin = 5.Scaled()
                }
            };
            _ok.Click += _ok_Click;
            _cancel = new Button(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.WrapContent, 0.5f)
                {
                    TopMargin = 2.Scaled(),
                    BottomMargin = 2.Scaled(),
                    LeftMargin = 5.Scaled(),
                    RightMargin = 10.Scaled()
                }
            };
            _cancel.Click += _cancel_Click;

            _ok.Text = Resources.LanguageResources.Common_OK;
            _cancel.Text = Resources.LanguageResources.Common_Cancel;

            _buttons.AddView(_ok);
            _buttons.AddView(_cancel);

            _container.AddView(_title);
            _container.AddView(_notesEditor);
            _container.AddView(_buttons);
        }

        public void Show()
        {
            // Width is set on the window attributes before base.Show so the dialog opens at full
            // screen width rather than wrapping its content.
            var layoutParams = Window.Attributes;
            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            Window.Attributes = layoutParams;

            base.Show();

            _notesEditor.RequestFocus();

            var imm = (InputMethodManager)Application.Context.GetSystemService(Context.InputMethodService);
            // Forced is used because requesting focus alone does not reliably raise the keyboard
            // when a dialog opens.
            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
        }

        void _ok_Click(object sender, EventArgs e)
        {
            CloseOptionsMenu();
            // Subscribers receive this dialog as sender and null as the event args, so they must
            // read Contents themselves and close the dialog.
            OkClicked?.Invoke(this, null);
        }

        void _cancel_Click(object sender, EventArgs e)
        {
            CancelledClicked?.Invoke(this, null);
        }

        /// <summary>
        /// Text shown in the title line above the editor.
        /// </summary>
        public string HelpText
        {
            get
            {
                return _title.Text;
            }
            set
            {
                _title.Text = value;
            }
        }

        public string Contents
        {
            get
            {
                return _notesEditor.Text;
            }
            set
            {
                _notesEditor.Text = value;
            }
        }
    }
}
