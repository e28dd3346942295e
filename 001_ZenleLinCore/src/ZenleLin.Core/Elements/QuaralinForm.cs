/*
 * Describes one screen as data: a root element, list, header and footer elements, tab bar items
 * and top navigation buttons, plus flags and filter, search and launcher settings. Subclasses fill
 * these in by overriding the empty hook methods. Platform elements come from an IElementFactory
 * resolved from the Mvx container on first use, so no element can be built before that service is
 * registered. Bindings are MvvmCross fluent descriptions owned by the form, so they run against
 * whatever binding context the form holds. Title and tab bar changes are announced through events
 * that fire only when the value really changes.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Elements
{
    /// <summary>
    /// Base of every form: the elements of a screen, its options and its bindings to the view model.
    /// The screen that shows the form joins it to its binding context (SetBindingContext), then calls
    /// SetOptions, CreateForm and, once the elements are laid out, CreateBindings.
    /// </summary>
    public class QuaralinForm : IMvxBindingContextOwner
    {
        #region Fields

        /// <summary>
        /// Filled on first read of ElementFactory and then reused for every element the form
        /// creates.
        /// </summary>
        private IElementFactory _elementFactory;
        /// <summary>
        /// Created once through the factory on first read, so every caller of SyncStatusElement
        /// gets the same element.
        /// </summary>
        private IQuaralinSyncStatusElement _syncStatusElement;
        private string _formTitle;
        private bool _hasTabBar;
        private int _selectedTabIndex;
        /// <summary>
        /// The element lists are readonly and their properties return these same instances, so
        /// items added straight to a property land in the same list as items added through the Add
        /// methods.
        /// </summary>
        private readonly List<IQuaralinList> _listElements = new List<IQuaralinList>();
        private readonly List<IQuaralinCustomControl> _headerElements = new List<IQuaralinCustomControl>();
        private readonly List<IQuaralinCustomControl> _footerElements = new List<IQuaralinCustomControl>();
        private readonly List<IQuaralinBottomTabBarItem> _tabBarItems = new List<IQuaralinBottomTabBarItem>();
        private readonly List<IQuaralinTopNavButton> _leftTopNavButtons = new List<IQuaralinTopNavButton>();
        private readonly List<IQuaralinTopNavButton> _rightTopNavButtons = new List<IQuaralinTopNavButton>();

        #endregion

        #region Constructor

        /// <summary>
        /// A fresh form gets its own empty binding context. IsNavBarVisible and ScrollEnabled start
        /// true; every other flag starts false.
        /// </summary>
        public QuaralinForm()
        {
            BindingContext = new MvxBindingContext();
            IsNavBarVisible = true;
            ScrollEnabled = true;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the private context created there is at
        /// once replaced by the owner's.
        /// </summary>
        public QuaralinForm(IMvxBindingContextOwner owner)
            : this()
        {
            SetBindingContext(owner);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by the FormTitle setter only when the new title differs from the old one.
        /// </summary>
        public event EventHandler FormTitleChanged;

        public event EventHandler HasTabBarChanged;

        #endregion

        #region Binding

        public IMvxBindingContext BindingContext { get; set; }

        /// <summary>
        /// Binds against the binding context (the view model) of the screen showing this form.
        /// </summary>
        public void SetBindingContext(IMvxBindingContextOwner owner)
        {
            // Shares the owner's context object, so bindings created from this form act on the
            // owner's data source.
            BindingContext = owner.BindingContext;
        }

        public MvxFluentBindingDescription<TTarget, object> CreateBinding<TTarget>(TTarget target)
        {
            // The form is passed as the binding context owner, so the binding uses the form's
            // current BindingContext.
            return new MvxFluentBindingDescription<TTarget, object>(this, target);
        }

        /// <summary>
        /// A binding whose target is the form itself.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, object> CreateBinding<TTarget>() where TTarget : QuaralinForm
        {
            // The cast throws InvalidCastException when the form is not actually a TTarget.
            return new MvxFluentBindingDescription<TTarget, object>(this, (TTarget)this);
        }

        #endregion

        #region Overridables

        /// <summary>
        /// The hooks do nothing by default; a subclass overrides the ones it needs.
        /// </summary>
        public virtual void SetOptions()
        {
        }

        public virtual void CreateForm()
        {
        }

        public virtual void CreateBindings()
        {
        }

        /// <summary>
        /// By default the title is whatever was last stored in FormTitle.
        /// </summary>
        public virtual string GetFormTitle()
        {
            return FormTitle;
        }

        /// <summary>
        /// Null means the form has no menu.
        /// </summary>
        public virtual IQuaralinMenu GetMenu()
        {
            return null;
        }

        #endregion

        #region Elements

        public IElementFactory ElementFactory
        {
            // Mvx.Resolve throws when no IElementFactory is registered, so the first
            // element-creating call fails in that case.
            get { return _elementFactory ?? (_elementFactory = Mvx.Resolve<IElementFactory>()); }
        }

        public IQuaralinRootElement Root { get; set; }

        public IQuaralinSyncStatusElement SyncStatusElement
        {
            get { return _syncStatusElement ?? (_syncStatusElement = ElementFactory.CreateSyncStatusElement()); }
        }

        public IQuaralinButton FilterButton { get; set; }

        public List<IQuaralinList> ListElements
        {
            get { return _listElements; }
        }

        public List<IQuaralinCustomControl> HeaderElements
        {
            get { return _headerElements; }
        }

        public List<IQuaralinCustomControl> FooterElements
        {
            get { return _footerElements; }
        }

        public List<IQuaralinBottomTabBarItem> TabBarItems
        {
            get { return _tabBarItems; }
        }

        public List<IQuaralinTopNavButton> LeftTopNavButtons
        {
            get { return _leftTopNavButtons; }
        }

        public List<IQuaralinTopNavButton> RightTopNavButtons
        {
            get { return _rightTopNavButtons; }
        }

        public void AddQuaralinListElement(IQuaralinList list)
        {
            _listElements.Add(list);
        }

        public void AddHeaderElement(IQuaralinCustomControl element)
        {
            _headerElements.Add(element);
        }

        public void AddFooterElement(IQuaralinCustomControl element)
        {
            _footerElements.Add(element);
        }

        public IQuaralinBottomTabBarItem AddTabBarItem(string caption, string image)
        {
            // The item is built by the factory from the caption and image name. It is stored
            // before being returned, so a later SelectedTabIndex assignment can mark it.
            var item = ElementFactory.CreateBottomTabBarItem(caption, image);
            _tabBarItems.Add(item);
            return item;
        }

        public IQuaralinTopNavButton AddLeftTopTextButton(string caption)
        {
            // Add returns the new button so the caller can go on configuring it.
            return Add(_leftTopNavButtons, ElementFactory.CreateTopNavTextButton(caption));
        }

        public IQuaralinTopNavButton AddLeftTopImageButton(string imageName)
        {
            return Add(_leftTopNavButtons, ElementFactory.CreateTopNavImageButton(imageName));
        }

        public IQuaralinTopNavButton AddRightTopTextButton(string caption)
        {
            return Add(_rightTopNavButtons, ElementFactory.CreateTopNavTextButton(caption));
        }

        public IQuaralinTopNavButton AddRightTopImageButton(string imageName)
        {
            return Add(_rightTopNavButtons, ElementFactory.CreateTopNavImageButton(imageName));
        }

        public IQuaralinTopNavButton AddRightTopIconButton(string iconText)
        {
            return Add(_rightTopNavButtons, ElementFactory.CreateTopNavIconButton(iconText));
        }

        private static IQuaralinTopNavButton Add(List<IQuaralinTopNavButton> buttons, IQuaralinTopNavButton button)
        {
            buttons.Add(button);
            return button;
        }

        #endregion

        #region Properties

        public string FormTitle
        {
            get { return _formTitle; }
            set
            {
                // String comparison by value: assigning an equal title raises no event.
                if (_formTitle != value)
                {
                    _formTitle = value;
                    FormTitleChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Index of the selected tab; the tab bar items show which one it is.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                // Only the item at the new index becomes selected. With three items and value 1,
                // items 0 and 2 are cleared and item 1 is set; with value 5 or -1, all three are
                // cleared. Items added later are not touched until the setter runs again.
                for (var i = 0; i < _tabBarItems.Count; i++)
                {
                    _tabBarItems[i].Selected = i == value;
                }
            }
        }

        public string TopImageName { get; set; }

        public string BackgroundImageName { get; set; }

        public string SearchWatermark { get; set; }

        public string FilterCaption { get; set; }

        public string FilterDefaultValueText { get; set; }

        public List<SelectableOption> FilterDataSource { get; set; }

        public IMvxCommand FilterOptionChangedCommand { get; set; }

        public IMvxCommand SearchCommand { get; set; }

        public List<LauncherItem> LauncherItems { get; set; }

        public IMvxCommand LauncherItemCommandSelected { get; set; }

        #endregion

        #region Options

        public bool HasSyncStatus { get; set; }

        public bool SupportBackArrow { get; set; }

        public bool IsSearchableList { get; set; }

        public bool IsFilterable { get; set; }

        public bool ShouldPullDownRefresh { get; set; }

        public bool HasPrimaryFilterNav { get; set; }

        public bool IsLauncherScreen { get; set; }

        public bool IsNavBarVisible { get; set; }

        public bool HasBottomLinks { get; set; }

        public bool ScrollEnabled { get; set; }

        public bool HasTabBar
        {
            get { return _hasTabBar; }
            set
            {
                // Raises HasTabBarChanged only on a real change, so setting true twice notifies
                // once.
                if (_hasTabBar != value)
                {
                    _hasTabBar = value;
                    HasTabBarChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// A form whose bindings are written against its view model type: CreateBinding(x).For(..).To(vm => ..).
    /// </summary>
    public class QuaralinForm<TViewModel> : QuaralinForm
    {
        #region Constructor

        public QuaralinForm()
        {
        }

        public QuaralinForm(IMvxBindingContextOwner owner)
            : base(owner)
        {
        }

        #endregion

        #region Binding

        /// <summary>
        /// Hides the base overload so bindings can name view model members in To(vm =&gt; ..). A
        /// call through a QuaralinForm-typed reference still reaches the object-typed base version.
        /// </summary>
        public new MvxFluentBindingDescription<TTarget, TViewModel> CreateBinding<TTarget>(TTarget target)
        {
            return new MvxFluentBindingDescription<TTarget, TViewModel>(this, target);
        }

        #endregion
    }
}
