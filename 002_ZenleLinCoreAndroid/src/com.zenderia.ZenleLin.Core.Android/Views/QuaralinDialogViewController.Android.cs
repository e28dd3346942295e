/*
 * An MvvmCross Android activity that builds its whole screen in code from a QuaralinForm object
 * instead of from a layout file. Assigning CurrentForm, which OnViewModelSet does using a form
 * type name carried in the launching intent, has the form build itself. The setter then wraps the
 * form's root in a title bar, an optional sync status element, a filter bar, a search bar, the
 * list or launcher content, header and footer elements and a bottom tab bar, all inside a
 * slideable section that sits over an optional side menu. OnResume and OnPause attach and detach
 * view-model events and a busy-message subscription, and the static Current refers to the last
 * resumed instance. Results of started activities go either to per-request callbacks or to
 * ActivityResultEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Models;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using ZenleLin.Core.Android.Controls;
using ZenleLin.Core.Android.Elements;
using ZenleLin.Core.Helpers;
using ZenleLin.Core.Android.AppServices;
using Android.Animation;
using Android.Graphics;
using Android.Graphics.Drawables;
using ZenleLin.Core.Resources;
using Android.Content;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.TestAutomation;
using Android.OS;
using MvvmCross.Droid.Views;
using ZenleLin.Core.Controls;
using Java.IO;
using ZenleLin.Core.Elements;

namespace ZenleLin.Core.Android.Views
{
    [Activity(Theme = "@style/MyCustomTheme",Label="")]
    public class QuaralinDialogViewController : MvxActivity
    {
        /// <summary>
        /// Side menu returned by the form's GetMenu. When it is null, the menu button, the menu
        /// container and all sliding behaviour are left out.
        /// </summary>
        private QuaralinMenu _menu = null;
        /// <summary>
        /// Token from the BusyMessage subscription made in OnResume and released in OnPause.
        /// </summary>
        private MvxSubscriptionToken _busySubscriptionToken = null;
        private QuaralinTopNavButton _menuButton = null;
        private QuaralinTopNavButton _backButton = null;
        private View _tabBar = null;
        private TextView _titleView = null;
        private ImageView _leftImageButton = null;
        private ImageView _rightImageButton = null;
        private TextView _leftTextButton = null;
        private TextView _rightTextButton = null;
        /// <summary>
        /// Zero-sized edit field added first to the top-level frame. It is given focus once the
        /// layout is built, so initial focus rests on an invisible control.
        /// </summary>
        private EditText _hiddenEditText;
        private TextView _primaryFilterCaption;
        private TextView _primaryFilterValue;
        private EditText _filterTextEntry;
        private ImageView _logoPicture;
        /// <summary>
        /// Holds the title bar, filters, search bar and content. Its translationX is what moves to
        /// uncover the menu lying underneath it.
        /// </summary>
        private LinearLayout _slideableContentSection;
        private LinearLayout _titleBar;
        private LinearLayout _navFilter;
        private LinearLayout _searchBar;
        private LinearLayout _menuContainer;
        private QuaralinLauncherPanel _launcherPanel;
        /// <summary>
        /// Root frame whose children stack in insertion order: the hidden edit field, then the menu
        /// container, then the slideable section. Because the section is added last, it draws over
        /// the menu and covers it until it is translated.
        /// </summary>
        private FrameLayout _topLevelGrid;
        /// <summary>
        /// Count shown on the filter button. At 0 the button reads "Filters (0)" in black; at 1 it
        /// reads "Filter (1)" in red.
        /// </summary>
        private int _filterCount = 0;
        private ImageButton _clearSearchText;
        /// <summary>
        /// Set in OnResume to the instance being resumed. TakePicture and SelectMediaFile start
        /// their activities through it.
        /// </summary>
        private static QuaralinDialogViewController _current;
        /// <summary>
        /// Keeps a title that arrives through FormTitleChanged before the title view exists.
        /// BuildTopTitleBar then uses it in place of GetFormTitle.
        /// </summary>
        private string _formTitle;
        /// <summary>
        /// True while the content is slid open to show the menu. ShowMenu sets it; HideMenu and the
        /// menu's HideMe event clear it.
        /// </summary>
        private bool _isMenuVisible;
        private QuaralinForm _currentForm;
        /// <summary>
        /// Result callbacks keyed by request code. The three-argument StartActivityForResult
        /// registers them, and OnActivityResult removes each one after using it or when its result
        /// is cancelled.
        /// </summary>
        private Dictionary<int, Action<Intent>> _activityResultActions = new Dictionary<int, Action<Intent>>();
        public static QuaralinDialogViewController Current {get {return _current;}}
        /// <summary>
        /// Progress dialog created on the first busy request and reused after that.
        /// </summary>
        private ProgressDialog _waitCursor = null;
        /// <summary>
        /// Incremented in OnResume and decremented in OnPause.
        /// </summary>
        private int _foregroundActivityCount = 0;
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The action bar is hidden because the activity draws its own title bar in
        /// BuildTopTitleBar.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (ActionBar != null)
            {
                ActionBar.Hide();
            }
        }



        /// <summary>
        /// Awaits Refresh on the view model when it implements IQuaralinViewModel, and otherwise
        /// completes at once. List ShouldRefresh handlers await this and then call RefreshCompleted
        /// on the list.
        /// </summary>
        public async System.Threading.Tasks.Task ShouldRefresh()
        {
            var vm = ViewModel as IQuaralinViewModel;
            if (vm != null)
            {
                await vm.Refresh();
            }
        }

        #region NavBar Components
        #region Launcher Screen
        /// <summary>
        /// The panel is kept in _launcherPanel so that vm_RequestRedraw can later rebuild its items
        /// from the form's current LauncherItems.
        /// </summary>
        private View BuildLauncherScreen()
        {
            var launcherPanel = _launcherPanel = new QuaralinLauncherPanel(Application.Context);
            launcherPanel.Create(CurrentForm.LauncherItems);
            launcherPanel.LauncherItemSelected += launcherPanel_LauncherItemSelected;

            return launcherPanel;
        }
        /// <summary>
        /// Passes the selected item to the form's command only when the command exists and
        /// CanExecute returns true. In every other case the selection does nothing.
        /// </summary>
        void launcherPanel_LauncherItemSelected(object sender, LauncherItem e)
        {
            if (CurrentForm.LauncherItemCommandSelected != null && CurrentForm.LauncherItemCommandSelected.CanExecute())
            {
                CurrentForm.LauncherItemCommandSelected.Execute(e);
            }
        }
        #endregion
        #region Filter Bar
        /// <summary>
        /// Builds a tappable dark strip holding a caption, the current value and an arrow. Tapping
        /// anywhere on the strip opens the filter picker.
        /// </summary>
        LinearLayout BuildNavFilterBar()
        {
            var layout = new LinearLayout(global::Android.App.Application.Context);
            layout.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layout.Orientation = Orientation.Vertical;
            layout.Clickable = true;
            layout.Click += filterBar_Click;
            layout.SetBackgroundColor(StyleManager.Instance.ColorDarkBlue.ToAndroid());

            var lin2 = new LinearLayout(global::Android.App.Application.Context);
            lin2.SetVerticalGravity(GravityFlags.CenterVertical);
            lin2.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            _primaryFilterCaption = new TextView(global::Android.App.Application.Context);
            _primaryFilterCaption.SetTextColor(StyleManager.Instance.ColorLightForeground.ToAndroid());
            _primaryFilterCaption.SetTextSize(global::Android.Util.ComplexUnitType.Dip, StyleManager.Instance.FontSizeLabel.FontSize());
            _primaryFilterCaption.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) { TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(), RightMargin = 4.Scaled(), LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(), BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled() };

            _primaryFilterValue = new TextView(global::Android.App.Application.Context);
            _primaryFilterValue.SetTextColor(StyleManager.Instance.ColorLightForeground.ToAndroid());
            _primaryFilterValue.SetTextSize(global::Android.Util.ComplexUnitType.Dip, StyleManager.Instance.FontSizeLabel.FontSize());
            // A width of 0 with weight 1 lets the value take all the space left between the
            // caption and the arrow.
            _primaryFilterValue.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent) { TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(), LeftMargin = 1.Scaled(), BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled(), RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(), Weight = 1 };

            var rightArrow = new ImageView(global::Android.App.Application.Context);
            rightArrow.SetImageResource(Resource.Drawable.NavArrow);
            rightArrow.SetColorFilter(StyleManager.Instance.ColorLightForeground.ToAndroid());
            rightArrow.LayoutParameters = new ViewGroup.LayoutParams(20.Scaled(), 20.Scaled());

            lin2.AddView(_primaryFilterCaption);
            lin2.AddView(_primaryFilterValue);
            lin2.AddView(rightArrow);


            layout.AddView(lin2);


            // Gone, unlike Invisible, takes no space, so forms without primary filter navigation
            // show no empty strip.
            layout.Visibility = CurrentForm.HasPrimaryFilterNav ? ViewStates.Visible : ViewStates.Gone;
            _primaryFilterCaption.Text = CurrentForm.FilterCaption;
            _primaryFilterValue.Text = CurrentForm.FilterDefaultValueText;


            return layout;
        }

        /// <summary>
        /// Each click creates a new FilterView and attaches the selection handler to that instance.
        /// </summary>
        private void filterBar_Click(object sender, EventArgs e)
        {
            var view = new FilterView(this);
            view.SetTitle(CurrentForm.FilterCaption);
            view.FilterOptions = CurrentForm.FilterDataSource;
            view.FilterSelected += view_FilterSelected;
            view.Show();
        }

        /// <summary>
        /// A null selection leaves both the command and the shown value untouched. The shown value
        /// is updated even when the command is missing or cannot execute.
        /// </summary>
        void view_FilterSelected(object sender, SelectableOption e)
        {
            if (e != null)
            {
                if (CurrentForm.FilterOptionChangedCommand != null && CurrentForm.FilterOptionChangedCommand.CanExecute())
                {
                    CurrentForm.FilterOptionChangedCommand.Execute(e);
                }
                _primaryFilterValue.Text = e.Display;
            }
        }
        #endregion
        #region Header
        /// <summary>
        /// The title can change before BuildTopTitleBar has run. In that case it is held in
        /// _formTitle until the title view is created.
        /// </summary>
        void CurrentForm_FormTitleChanged(object sender, EventArgs e)
        {
            if (_titleView != null)
            {
                _titleView.Text = CurrentForm.FormTitle;
            }
            else
            {
                _formTitle = CurrentForm.FormTitle;
            }
        }
        #endregion
        #endregion


        /// <summary>
        /// 50 scaled units, used as both the title bar height and the title text height.
        /// </summary>
        int TitleBarHeight { get { return 50.Scaled(); } }
        /// <summary>
        /// Acts only through the view model's BackWasClicked. When that returns true and a menu
        /// exists and is open, the menu is closed. The base handler is not called, so what back
        /// does otherwise is up to the view model.
        /// </summary>
        public override void OnBackPressed()
        {
            var vm = ViewModel as QuaralinViewModel;
            if (vm.BackWasClicked() && _menu != null)
            {
                if (_isMenuVisible)
                {
                    HideMenu();
                }
            }
        }

        /// <summary>
        /// Builds the search row from left to right: a text entry that fills the width, a clear
        /// button and the form's filter button.
        /// </summary>
        private LinearLayout BuildSearchBar()
        {
            var searchBar = new LinearLayout(Application.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent),
                    Orientation = Orientation.Horizontal
                };
            searchBar.SetVerticalGravity(GravityFlags.CenterVertical);
            searchBar.SetBackgroundColor(StyleManager.Instance.ColorSearchBackground.ToAndroid());
            
            // The entry is inflated from a layout resource so it takes the styling defined there.
            // The cast requires that layout's root to be an EditText.
            LayoutInflater inflater = global::Android.App.Application.Context.GetSystemService("layout_inflater") as LayoutInflater;
            
            var view = inflater.Inflate(Resource.Layout.QuaralinTextView, null);
            _filterTextEntry = view as EditText;
            // Width 0 with weight 1 makes the entry fill whatever the clear and filter buttons
            // leave free.
            _filterTextEntry.LayoutParameters  = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1.0f)
            {
                LeftMargin = 14.Scaled(),
                RightMargin = 10.Scaled(),
                TopMargin = 4.Scaled(),
                BottomMargin = 4.Scaled()
            };
            var id = Resource.Drawable.EditTextBackground;
            var drabable = Resources.GetDrawable(id);
            _filterTextEntry.Background = drabable;
            _filterTextEntry.SetMaxLines(1);
            // Labels the keyboard action key as search. Pressing it is handled in
            // _searchText_EditorAction.
            _filterTextEntry.SetImeActionLabel(LanguageResources.Common_Search, ImeAction.Search);
            _filterTextEntry.EditorAction += _searchText_EditorAction;
        

            _filterTextEntry.TextChanged += _filterText_TextChanged;
            _filterTextEntry.Hint = CurrentForm.SearchWatermark;
            _filterTextEntry.SetTextSize(global::Android.Util.ComplexUnitType.Dip, StyleManager.Instance.FontSizeValue.FontSize());
            _filterTextEntry.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());

            _clearSearchText = new ImageButton(Application.Context) {LayoutParameters = new LinearLayout.LayoutParams(24.Scaled(), 24.Scaled()) {
                RightMargin = 10.Scaled()
            } };
            // The button is stored on the form so the form can reach it. When the form is not
            // filterable, its width and margin become 0, which collapses it while keeping it in
            // the row.
            CurrentForm.FilterButton = new QuaralinButton()
            {
                Icon = StyleManager.Instance.FilterIcon,
                BackgroundColor = Core.AppServices.Color.ColorFromARGB(0, 0, 0, 0),
                TextColor = (_filterCount > 0) ? Core.AppServices.Color.ColorFromARGB(255, 200, 0, 0) : Core.AppServices.Color.ColorFromARGB(255, 0, 0, 0),
                ButtonText = string.Format("{0} ({1})", (_filterCount == 1) ? "Filter" : "Filters", _filterCount),
                LayoutParameters = new LinearLayout.LayoutParams((CurrentForm.IsFilterable) ? 80.Scaled() : 0, 24.Scaled())
                {
                    RightMargin = (CurrentForm.IsFilterable) ? 10.Scaled() : 0
                }
            };
            // Hidden until the entry has text. _filterText_TextChanged toggles it on every change.
            _clearSearchText.Visibility = ViewStates.Gone;
            _clearSearchText.Click += _clearSearchText_Click;
            _clearSearchText.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
            _clearSearchText.SetColorFilter(StyleManager.Instance.ColorTint.ToAndroid());
            _clearSearchText.SetImageResource(Resource.Drawable.ClearIcon);
            searchBar.AddView(_filterTextEntry);
            searchBar.AddView(_clearSearchText);
            searchBar.AddView((CurrentForm.FilterButton as QuaralinButton));
            return searchBar;
        }

        /// <summary>
        /// Only closes the keyboard and drops focus; it does not run SearchCommand. The search runs
        /// from TextChanged when a trailing newline arrives.
        /// </summary>
        void _searchText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            HideKeyboard();
            _filterTextEntry.ClearFocus();
        }

        /// <summary>
        /// Assigning empty text raises TextChanged, which hides the clear button and passes the
        /// empty text on to the view model.
        /// </summary>
        void _clearSearchText_Click(object sender, EventArgs e)
        {
            _filterTextEntry.Text = string.Empty;
            _clearSearchText.Visibility = ViewStates.Gone;
            HideKeyboard();
            _filterTextEntry.ClearFocus();
        }

        /// <summary>
        /// Treats a trailing CR or LF as a submit. For example, typing "abc\n" hides the keyboard
        /// and resets the text to "abc", then runs SearchCommand if it can execute. Resetting the
        /// text re-enters this handler, so the view model receives "abc" from the nested call as
        /// well as from this one.
        /// </summary>
        void _filterText_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            _clearSearchText.Visibility = (string.IsNullOrEmpty(_filterTextEntry.Text)) ? ViewStates.Gone : ViewStates.Visible;
            if (_filterTextEntry.Text.EndsWith("\r") || _filterTextEntry.Text.EndsWith("\n"))
            {
                HideKeyboard();
                _filterTextEntry.ClearFocus();
                _filterTextEntry.Text = _filterTextEntry.Text.TrimEnd('\r', '\n');
                if (CurrentForm != null && CurrentForm.SearchCommand != null && CurrentForm.SearchCommand.CanExecute())
                {
                    CurrentForm.SearchCommand.Execute();
                }
            }
            var vm = ViewModel as QuaralinViewModel;
            vm.SearchBarTextChanged(_filterTextEntry.Text);
        }

        /// <summary>
        /// Lays out a left column of fixed width 60, a title that stretches, and a right column
        /// that wraps its buttons.
        /// </summary>
        LinearLayout BuildTopTitleBar()
        {
            // Create a titlebar
            var layout = new QuaralinLinearLayout(global::Android.App.Application.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, TitleBarHeight)
                };

            _menuButton = new QuaralinTopNavButton();
            _menuButton.Click += _menuButton_Click;

            


            _leftImageButton = new ImageView(Application.Context);
            _leftTextButton = new TextView(Application.Context);

            

            _titleView = new TextView(Application.Context);
            _titleView.TextSize = StyleManager.Instance.FontSizeTitle.FontSize();
            _titleView.Text = string.IsNullOrEmpty(_formTitle) ? CurrentForm.GetFormTitle() : _formTitle;
            // TableRow.LayoutParams derives from LinearLayout.LayoutParams, so width 0 with weight
            // 10 makes the title take all free width between the two button columns.
            _titleView.LayoutParameters = new TableRow.LayoutParams(0, TitleBarHeight, 10);
            _titleView.Gravity = GravityFlags.Center;
            _titleView.SetTextColor(StyleManager.Instance.ColorNavBarContent.ToAndroid());

            

            _rightImageButton = new ImageView(Application.Context);
            _rightTextButton = new TextView(Application.Context);


            // Layout with only left buttons
            var leftButtonTable = new LinearLayout(Application.Context) { LayoutParameters = new LinearLayout.LayoutParams(60.Scaled(), ViewGroup.LayoutParams.MatchParent) };
            // _menu is assigned in the CurrentForm setter before this builder runs, so the menu
            // button appears only for forms that supply a menu.
            if (_menu != null)
            {
                leftButtonTable.AddView(_menuButton);
            }

            // The back arrow appears if either the form or the view model asks for it.
            if (CurrentForm.SupportBackArrow || (ViewModel as IQuaralinViewModel).IsBackButtonVisible)
            {
                _backButton = new QuaralinTopNavButton(string.Empty, "BackArrow");
                _backButton.Click += _backButton_Click;
                leftButtonTable.AddView(_backButton);
            }
            // Form-supplied buttons are added by casting them to View, so each one must be an
            // Android view.
            foreach (var item in CurrentForm.LeftTopNavButtons)
            {
                leftButtonTable.AddView(item as View);
            }
            // Image and text views appended after the form's buttons; they have no content when
            // created.
            leftButtonTable.AddView(_leftImageButton);
            leftButtonTable.AddView(_leftTextButton);


            layout.AddView(leftButtonTable);
            layout.AddView(_titleView);



            // Create separate layout for right side buttons
            var rightButtonTable = new LinearLayout(Application.Context)
                {
                    Orientation = Orientation.Horizontal, 
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent)
                };
            foreach (var item in CurrentForm.RightTopNavButtons)
            {
                rightButtonTable.AddView(item as View);
            }
            layout.AddView(rightButtonTable);


            

            return layout;
        }

        /// <summary>
        /// Routes through OnBackPressed so the on-screen arrow follows the same view-model logic as
        /// the hardware back key.
        /// </summary>
        void _backButton_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }
        /// <summary>
        /// Before toggling the menu, closes the soft keyboard if an EditText has focus, so the
        /// keyboard does not stay over the menu.
        /// </summary>
        private void _menuButton_Click(object sender, EventArgs e)
        {
            if (_menu != null)
            {
                var iimm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                var current = this.CurrentFocus as EditText;
                if (current != null)
                {
                    iimm.HideSoftInputFromWindow(current.WindowToken, 0);
                }
                if (_isMenuVisible)
                {
                    HideMenu();
                }
                else
                {
                    ShowMenu();
                }
            }
        }
        /// <summary>
        /// Animates the section from MenuWidth back to 0 over 250 ms, then re-enables the form root
        /// and its lists. The casts require Root to be a ScrollView.
        /// </summary>
        public void HideMenu()
        {

            ObjectAnimator slideAnimator = ObjectAnimator
                .OfFloat(_slideableContentSection, "translationX", _menu.MenuWidth, 0);
            slideAnimator.SetDuration(250);
            slideAnimator.Start();
            EnableDisableViewGroup(CurrentForm.Root as ScrollView, true);
            (CurrentForm.Root as ScrollView).VerticalScrollBarEnabled = true;
            _isMenuVisible = false;

            SetListEnabled(true);
        }

        /// <summary>
        /// Recurses through all descendants. The group passed in keeps its own Enabled state; only
        /// its children change.
        /// </summary>
        public static void EnableDisableViewGroup(ViewGroup viewGroup, bool enabled)
        {
            int childCount = viewGroup.ChildCount;
            for (int i = 0; i < childCount; i++)
            {
                View view = viewGroup.GetChildAt(i);
                view.Enabled = enabled;
                if (view is ViewGroup)
                {
                    EnableDisableViewGroup((ViewGroup)view, enabled);
                }
            }
        }

        /// <summary>
        /// Sets IsEnabled on each list element of the form; lists sit outside the root ScrollView,
        /// so they are handled separately.
        /// </summary>
        public void SetListEnabled(bool enabled)
        {
            foreach (var child in CurrentForm.ListElements)
            {
                child.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Slides the section right by MenuWidth to uncover the menu container behind it. The
        /// content is disabled so that taps on its still-visible part do not reach the form.
        /// </summary>
        public void ShowMenu()
        {
            var slideAnimator = ObjectAnimator
                .OfFloat(_slideableContentSection, "translationX", 0, _menu.MenuWidth);
            slideAnimator.SetDuration(250);
            slideAnimator.Start();
            EnableDisableViewGroup(CurrentForm.Root as ScrollView, false);
            (CurrentForm.Root as ScrollView).VerticalScrollBarEnabled = false;
            SetListEnabled(false);
            _isMenuVisible = true;
        }


        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// True runs the animated HideMenu. False moves the section back to 0 at once, with no
        /// animation, and re-enables the content.
        /// </summary>
        private void vm_HideMenu(object sender, bool e)
        {
            if (e)
            {
                HideMenu();
            }
            else
            {
                _slideableContentSection.TranslationX = 0f;
                EnableDisableViewGroup(CurrentForm.Root as ScrollView, true);
                (CurrentForm.Root as ScrollView).VerticalScrollBarEnabled = true;
                SetListEnabled(true);
            }

        }

        void vm_RedrawHeader(object sender, EventArgs e)
        {
        }

        void vm_OnBusy(object sender, string e)
        {
            ShowBusyCursor(e);
        }

        /// <summary>
        /// Only launcher screens react; the stored panel is rebuilt from the form's current
        /// launcher items.
        /// </summary>
        void vm_RequestRedraw(object sender, EventArgs e)
        {
            if (CurrentForm.IsLauncherScreen)
            {
                _launcherPanel.Create(CurrentForm.LauncherItems);
            }
        }

        void vm_OnNotBusy(object sender, EventArgs e)
        {
            HideBusyCursor();
        }

        /// <summary>
        /// If no form is set yet and the intent carries a form type name, the form is created by
        /// reflection, and assigning it builds the screen. Type.GetType resolves a name that is not
        /// assembly-qualified only from the calling assembly or mscorlib.
        /// </summary>
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            var formType = Intent?.GetStringExtra(QuaralinAndroidViewPresenter.FORM_TYPE);
            if (CurrentForm == null && formType != null)
            {
                CurrentForm = (QuaralinForm)Activator.CreateInstance(Type.GetType(formType));
            }
        }

        /// <summary>
        /// The setter builds the entire view tree. The form must be bound, configured and created
        /// before the builders read Root and its other properties, and CreateBindings runs last,
        /// once the views exist. Assigning null only clears the field.
        /// </summary>
        public QuaralinForm CurrentForm 
        {
            get { return _currentForm; }
            set
            {
                _currentForm = value;
                if (_currentForm != null)
                {
                    var appInfo = Mvx.Resolve<IAppInfo>();

                    _menu = CurrentForm.GetMenu() as QuaralinMenu;

                    _hiddenEditText = new EditText(Application.Context)
                    {
                        LayoutParameters = new LinearLayout.LayoutParams(0, 0)
                    };

                    _topLevelGrid = new FrameLayout(Application.Context) { LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
                    _topLevelGrid.AddView(_hiddenEditText);

                    CurrentForm.FormTitleChanged += CurrentForm_FormTitleChanged;
                    // Keeps the tab bar's visibility in step with the form. The null check covers
                    // the event firing before the tab bar is built later in this setter.
                    CurrentForm.HasTabBarChanged += (sndr, args) =>
                    {
                        if (_tabBar != null)
                        {
                            _tabBar.Visibility = ((CurrentForm.HasTabBar) || (CurrentForm.HasBottomLinks)) ? ViewStates.Visible : ViewStates.Gone;
                        }
                    };

                    // The order matters: binding context first, then options, then CreateForm,
                    // which must set Root.
                    CurrentForm.SetBindingContext(this);
                    CurrentForm.SetOptions();
                    CurrentForm.CreateForm();
                    if (CurrentForm.Root == null)
                    {
                        throw new Exception("Must implement CreateForm and set the root object.");
                    }

                    var size = new Point();
                    WindowManager.DefaultDisplay.GetSize(size);

                    // The title bar is built after _menu is assigned, because it decides from
                    // _menu whether to show the menu button.
                    _titleBar = this.BuildTopTitleBar();
                    _navFilter = this.BuildNavFilterBar();
                    _searchBar = this.BuildSearchBar();
                    _slideableContentSection = new LinearLayout(Application.Context);
                    _slideableContentSection.Orientation = Orientation.Vertical;
                    _slideableContentSection.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    _slideableContentSection.AddView(_titleBar);
                    // The sync status element goes directly under the title bar and above the
                    // filter strip.
                    if (CurrentForm.HasSyncStatus)
                    {
                        var sme = CurrentForm.SyncStatusElement as View;
                        _slideableContentSection.AddView(sme);
                    }
                    _slideableContentSection.AddView(_navFilter);
                    // The search bar is always built, which also assigns the form's FilterButton,
                    // but it is added only for searchable lists.
                    if (CurrentForm.IsSearchableList)
                    {
                        _slideableContentSection.AddView(_searchBar);
                    }


                    _topLevelGrid.SetBackgroundColor(StyleManager.Instance.DefaultBackgroundColor.ToAndroid());

                    

                    // The background image is applied only when the lookup returns a positive
                    // resource id; otherwise the section keeps the frame's default color.
                    int backgroundResource = Mvx.Resolve<IResourceLookup>().GetImageResourceId(CurrentForm.BackgroundImageName);

                    if (backgroundResource > 0)
                    {
                        var drawable = Resources.GetDrawable(backgroundResource);
                        _slideableContentSection.Background = drawable;
                    }
                    else
                    {

                    }


                    // A vertical stack of header elements, the content, footer elements and the
                    // tab bar, filling the section under the top bars.
                    var scrollView = new LinearLayout(Application.Context) { Orientation = Orientation.Vertical };
                    scrollView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                    var formCollectionContainer = new LinearLayout(Application.Context) { Orientation = Orientation.Vertical };
                    formCollectionContainer.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1f) { LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(), RightMargin = StyleManager.Instance.SizeCardMargin.Scaled() };
                    var formElementContainer = new LinearLayout(Application.Context);
                    // When lists exist, the element container only wraps its content so the lists
                    // can share the free height. Without lists it takes all remaining height with
                    // weight 1.
                    if (CurrentForm.ListElements.Any())
                    {
                        formElementContainer.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    }
                    else
                    {
                        formElementContainer.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0) { Weight = 1};
                    }
                    // The logo goes in at index 0 of the root, which requires Root to be this
                    // RootElement type.
                    if (!string.IsNullOrEmpty(CurrentForm.TopImageName))
                    {
                        _logoPicture = new ImageView(Application.Context) { LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) { LeftMargin = 20.Scaled(), RightMargin = 20.Scaled() } };
                        int resId = Mvx.Resolve<IResourceLookup>().GetImageResourceId(CurrentForm.TopImageName);
                        _logoPicture.SetImageResource(resId);

                        var rootElement = CurrentForm.Root as ZenleLin.Core.Android.Elements.RootElement;
                        rootElement.InsertView(_logoPicture, 0);
                    }

                    // A launcher screen shows the panel in place of the form root, which is then
                    // not added to the layout.
                    if (CurrentForm.IsLauncherScreen)
                    {
                        formCollectionContainer.AddView(BuildLauncherScreen());

                    }
                    else
                    {
                        var scrollableElement = CurrentForm.Root as ScrollView;
                        scrollableElement.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                        formElementContainer.AddView(scrollableElement);
                        formCollectionContainer.AddView(formElementContainer);
                    }

                    // The menu container is added to the frame before the slideable section, so it
                    // lies underneath until the section slides aside.
                    if (_menu != null)
                    {
                        _menuContainer = new LinearLayout(Application.Context) { Orientation = Orientation.Vertical };
                        _menuContainer.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                        _menuContainer.SetPadding(15.Scaled(), 15.Scaled(),15.Scaled(),15.Scaled());
                        _menuContainer.SetBackgroundColor(StyleManager.Instance.ColorMenuBackground.ToAndroid());
                        var tv = new TextView(Application.Context) { Text = appInfo.GetAppName() };
                        tv.SetTextColor(StyleManager.Instance.ColorMenuTitle.ToAndroid());
                        tv.SetTextSize(global::Android.Util.ComplexUnitType.Sp, StyleManager.Instance.FontSizeTitle.FontSize());
                        tv.SetTypeface(null, TypefaceStyle.Bold);
                        tv.SetHeight(50.Scaled());
                        tv.SetPadding(0,10.Scaled(),0,10.Scaled());
                        _menuContainer.AddView(tv);
                        _menuContainer.AddView(_menu);
                        _topLevelGrid.AddView(_menuContainer);
                        // The menu's own hide request snaps the section back and clears the flag
                        // directly, without an animation.
                        _menu.HideMe += (e, a) =>
                        {
                            _slideableContentSection.TranslationX = 0f;
                            _isMenuVisible=false;
                        };
                    }
                    // Each list gets height 0 and weight 1, so the lists split the free height
                    // equally; two lists get half each. A pull to refresh awaits the view model's
                    // Refresh and then tells that list it has finished.
                    foreach (var item in CurrentForm.ListElements)
                    {
                        var wv = item as LinearLayout;
                        wv.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1f);
                        item.ShouldRefresh += async (sndr, args) => 
                        {
                            await ShouldRefresh();
                            var list = sndr as IQuaralinList;
                            list.RefreshCompleted();
                        };
                        formCollectionContainer.AddView(wv);
                    }

                    foreach (var item in CurrentForm.HeaderElements)
                    {
                        scrollView.AddView(item as View);
                    }
                    scrollView.AddView(formCollectionContainer);
                    foreach (var item in CurrentForm.FooterElements)
                    {
                        scrollView.AddView(item as View);
                    }
        
                    // A tab bar is always created and added; only its visibility depends on
                    // HasTabBar or HasBottomLinks.
                    var tabBar = CurrentForm.ElementFactory.CreateBottomTabBar();
                    foreach (var item in CurrentForm.TabBarItems)
                    {
                        tabBar.AddTabBarItem(item);
                    }
                    _tabBar = tabBar as View;
                    scrollView.AddView(_tabBar);
                    if (CurrentForm.HasBottomLinks)
                    {
                        (tabBar as IQuaralinBottomTabBar).HighlightAll = true;
                    }
                    _tabBar.Visibility = ((CurrentForm.HasTabBar) || (CurrentForm.HasBottomLinks)) ? ViewStates.Visible : ViewStates.Gone;
                                     
                    // Keeps the soft keyboard closed when the screen first appears.
                    Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
                  
                    _slideableContentSection.AddView(scrollView);
                    // With clipping off, child views may draw outside this section's bounds.
                    _slideableContentSection.SetClipChildren(false);
                    _topLevelGrid.AddView(_slideableContentSection);

                    // AddContentView adds the frame to the activity's existing content instead of
                    // replacing it.
                    AddContentView(_topLevelGrid, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

 
                    // Focus goes to the invisible field instead of the search entry or a form
                    // field.
                    _hiddenEditText.RequestFocus();
       
                    CurrentForm.CreateBindings();
                }
                
                
            }
        }

        /// <summary>
        /// OnPause also calls DidDisappear, so a pause followed by a stop calls it twice.
        /// </summary>
        protected override void OnStop()
        {
            (ViewModel as QuaralinViewModel).DidDisappear();
            base.OnStop();
        }

        /// <summary>
        /// The dialog is indeterminate and cannot be cancelled by the user, so it stays up until
        /// HideBusyCursor runs. Each call replaces its message.
        /// </summary>
        private void ShowBusyCursor(string msg)
        {
            if (_waitCursor == null)
                _waitCursor = new ProgressDialog(this, Resource.Style.MyCustomTheme);
            _waitCursor.SetMessage(msg);
            _waitCursor.Indeterminate = true;
            _waitCursor.SetCancelable(false);            
            _waitCursor.Show();
        }

        private void HideBusyCursor()
        {
            if (_waitCursor != null)
                _waitCursor.Hide();
        }

        /// <summary>
        /// The dialog is shown or hidden on the UI thread whichever thread delivers the message.
        /// Actions other than Show and Hide do nothing.
        /// </summary>
        private void BusyMessageHandler(BusyMessage msg)
        {
            RunOnUiThread(() =>
                              {
                                  switch (msg.Action)
                                  {
                                      case BusyMessage.ActionTypes.Show:
                                          ShowBusyCursor(msg.Message);
                                          break;
                                      case BusyMessage.ActionTypes.Hide:
                                          HideBusyCursor();
                                          break;
                                  }
                              });
        }

        /// <summary>
        /// Request codes. The camera and picker codes also serve as TAKEPICTURE_RESULT and
        /// PICKIMAGE_RESULT, so each pair compares equal.
        /// </summary>
        public const int CAMERA_INTENT_REQUEST_CODE = 912;
        public const int PICKER_INTENT_REQUEST_CODE = 913;
        public const int TAKEPICTURE_RESULT = CAMERA_INTENT_REQUEST_CODE;
        public const int PICKIMAGE_RESULT = PICKER_INTENT_REQUEST_CODE;
        public const int PICKDOC_RESULT = 914;


        /// <summary>
        /// Raised for results that have no registered callback, including cancelled results whose
        /// callback was just dropped.
        /// </summary>
        public event EventHandler<ActivityResultEventArgs> ActivityResultEvent;

        /// <summary>
        /// The camera writes the photo to the given file through a file URI. The request is started
        /// on Current, so the result arrives in that instance's OnActivityResult.
        /// </summary>
        public void TakePicture(Java.IO.File file)
        {
            Intent intent = new Intent(global::Android.Provider.MediaStore.ActionImageCapture);
            intent.PutExtra(global::Android.Provider.MediaStore.ExtraOutput, global::Android.Net.Uri.FromFile(file)); //save to local
            Current.StartActivityForResult(intent, CAMERA_INTENT_REQUEST_CODE);
        }

        /// <summary>
        /// Opens a content picker limited to images, using PICKER_INTENT_REQUEST_CODE.
        /// </summary>
        public void SelectMediaFile()
        {
            Intent intent = new Intent(Intent.ActionGetContent);
            intent.SetType("image/*");
            Current.StartActivityForResult(intent, PICKER_INTENT_REQUEST_CODE);
        }
        Action<Intent> _resultAction;

        /// <summary>
        /// A cancelled result drops its callback first, so it falls through to the base handler and
        /// ActivityResultEvent. A successful result with a registered callback calls that callback
        /// once with the data and removes it, and the event is not raised.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            
            if (resultCode == Result.Canceled)
            {
                if (_activityResultActions.Keys.Contains(requestCode))
                {
                    _activityResultActions.Remove(requestCode);
                }
            }

            if (_activityResultActions.Keys.Contains(requestCode))
            {
                _activityResultActions[requestCode](data);
                _activityResultActions.Remove(requestCode);
            }
            else
            {


                if (data != null && data.Extras != null && data.Extras.ContainsKey("data"))
                {
                    var imgBitmap = data.Extras.Get("data");
                }


                base.OnActivityResult(requestCode, resultCode, data);



                if (ActivityResultEvent != null)
                {
                    ActivityResultEvent(this, new ActivityResultEventArgs() { ResultCode = resultCode, RequestCode = requestCode, Data = data });
                }
            }
        }


        /// <summary>
        /// FilePath is set only for file-scheme URIs. A content-scheme URI, or missing data, gives
        /// null.
        /// </summary>
        public class ActivityResultEventArgs
        {
            public int RequestCode { get; set; }
            public Result ResultCode { get; set; }

            public global::Android.Content.Intent Data { get; set; }

            public global::Android.Net.Uri ContentUri { get { return Data?.Data; } }

            public string FilePath { get { return ContentUri?.Scheme == "file" ? ContentUri.Path : null; } }
        }



        /// <summary>
        /// Handlers are attached on every resume and detached on every pause, so each stays
        /// attached once while the activity is in the foreground. WillAppear runs before DidAppear,
        /// and test automation is pointed at this view model.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            _current = this;
            var vm = ViewModel as IQuaralinViewModel;
            vm.OnBusy += vm_OnBusy;
            vm.OnNotBusy += vm_OnNotBusy;
            vm.RequestRedraw += vm_RequestRedraw;
            vm.RedrawHeader += vm_RedrawHeader;
            vm.HideMenuEvent += vm_HideMenu;
            vm.HideKeyboardEvent += vm_HideKeyboardEvent;
            (ViewModel as QuaralinViewModel).WillAppear();
            (ViewModel as QuaralinViewModel).DidAppear();
            TestAutomation.TestAutomation.Instance.ViewModel = ViewModel;
            _foregroundActivityCount++;
            _busySubscriptionToken = Mvx.Resolve<IMvxMessenger>().Subscribe<BusyMessage>(BusyMessageHandler);
        }

        /// <summary>
        /// Closes the keyboard for whichever view has focus; with no focused view it does nothing.
        /// </summary>
        private void HideKeyboard()
        {
            var view = this.CurrentFocus;
            if (view != null)
            {
                var imm = GetSystemService(Context.InputMethodService) as InputMethodManager;
                imm.HideSoftInputFromWindow(view.WindowToken, 0);
            }

        }

        /// <summary>
        /// Registering a request code that is already present replaces its callback; for example,
        /// two calls with 914 before any result keep only the second callback.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode, Action<Intent> callback)
        {
            if (_activityResultActions.Keys.Contains(requestCode))
            {
                _activityResultActions.Remove(requestCode);
            }
            _activityResultActions.Add(requestCode, callback);
            _resultAction = callback;
            StartActivityForResult(intent, requestCode);
        }

        void vm_HideKeyboardEvent(object sender, EventArgs e)
        {
            HideKeyboard();
        }

        /// <summary>
        /// Mirrors OnResume: calls WillDisappear then DidDisappear, releases the busy subscription
        /// and detaches every view-model handler that OnResume attached.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            (ViewModel as QuaralinViewModel).WillDisappear();
            (ViewModel as QuaralinViewModel).DidDisappear();
            _foregroundActivityCount--;
            if (_busySubscriptionToken != null)
            {
                Mvx.Resolve<IMvxMessenger>().Unsubscribe<BusyMessage>(_busySubscriptionToken);
            }
            var vm = ViewModel as IQuaralinViewModel;
            vm.OnBusy -= vm_OnBusy;
            vm.OnNotBusy -= vm_OnNotBusy;
            vm.RequestRedraw -= vm_RequestRedraw;
            vm.RedrawHeader -= vm_RedrawHeader;
            vm.HideMenuEvent -= vm_HideMenu;
            vm.HideKeyboardEvent -= vm_HideKeyboardEvent;
            
        }

        void Root_ValueChanged(object sender, EventArgs e)
        {
        }
    }
}
