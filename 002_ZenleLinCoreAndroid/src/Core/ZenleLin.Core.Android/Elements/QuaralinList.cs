namespace ZenleLin.Core.Android.Elements
{
    using System.Collections.Generic;   
    using System.Collections.ObjectModel;   
    using global::Android.Content;
    using global::Android.Graphics.Drawables;
    using global::Android.Support.V4.Widget;
    using global::Android.Widget;
    using ZenleLin.Core.AppServices;
    using ZenleLin.Core.DeviceServices;
    using ZenleLin.Core.Elements;
    using ZenleLin.Core.Rows;
    using ZenleLin.Models;
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using global::Android.Views;
    using System;
    using ZenleLin.Core.Android.Controls;
    using global::Android.App;

    using AdapterView = global::Android.Widget.AdapterView;
    using LayoutParams = global::Android.Widget.LinearLayout.LayoutParams;

    /// <summary>
    ///     List Element
    /// </summary>
    /// <typeparam name="T">
    ///     The Model Type
    /// </typeparam>
    /// <typeparam name="R">
    ///     The Row Type
    /// </typeparam>
    public class QuaralinList<T, R> : QuaralinElement, IQuaralinList<T>
        where T : class, IQuaralinModelBase, new() where R : class, IQuaralinListRow<T>, new()
    {
        /// <summary>
        /// The _list
        /// </summary>
        private ListView _list;

        /// <summary>
        /// The _list adapter
        /// </summary>
        private QuaralinListAdapter<T, R> _listAdapter;

        /// <summary>
        /// The _refresher
        /// </summary>
        private SwipeRefreshLayout _refresher;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuaralinList{T, R}" /> class.
        /// </summary>
        public QuaralinList() : base(Application.Context)
        {
            _list = new ListView(Application.Context);
            this.Background = null;

            _refresher = new SwipeRefreshLayout(Application.Context);
            _refresher.SetColorSchemeColors(Resource.Color.refresh_primary_color, Resource.Color.refresh_secondary_color, Resource.Color.refresh_tertiary_color, Resource.Color.refresh_fourth_color);

            _refresher.Refresh += Refresher_Refresh;

            // -1 is MATCH_PARENT, so the list fills the refresher in both directions.
            _list.LayoutParameters = new LayoutParams(-1, -1);
            _list.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(_list_ItemSelected);
            _list.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(_list_ItemClick);
            // Rows are separated by this drawable rather than the default divider.
            _list.Divider = this.Resources.GetDrawable(Resource.Drawable.ListBottomBorder);
            // SwipeRefreshLayout wraps a single child, so the list is nested inside the refresher
            // and the refresher is added to this element.
            _refresher.AddView(_list);
            this.AddView(_refresher);
        }

        /// <summary>
        /// Occurs when [item selected].
        /// </summary>
        public event EventHandler<T> ItemSelected;

        /// <summary>
        /// Occurs when [should refresh].
        /// </summary>
        public event EventHandler ShouldRefresh;

        /// <summary>
        /// Gets or sets the item selected command.
        /// </summary>
        /// <value>
        /// The item selected command.
        /// </value>
        public MvxCommand<T> ItemSelectedCommand { get; set; }

        /// <summary>
        /// Refreshers the refresh.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void Refresher_Refresh(object sender, EventArgs e)
        {
            global::Android.Util.Log.Debug("RefreshActivated", "Refreshing");
            if (this.ShouldRefresh != null)
            {
                // Raised with null event arguments. The spinner keeps showing until
                // RefreshCompleted is called.
                this.ShouldRefresh(this, null);
            }
        }

        /// <summary>
        /// Lists the item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AdapterView.ItemClickEventArgs"/> instance containing the event data.</param>
        void _list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!this.IsEnabled)
            {
                return;
            }

            // Both the event and the command receive the row at the clicked position, and both
            // fire when both are set.
            if (this.ItemSelected != null)
            {
                this.ItemSelected(this, this._listAdapter.GetRowAtIndex(e.Position));
            }

            // Unlike the image, button and toggle commands, CanExecute is not consulted here.
            if (this.ItemSelectedCommand != null)
            {
                this.ItemSelectedCommand.Execute(this._listAdapter.GetRowAtIndex(e.Position));
            }
        }

        /// <summary>
        /// Lists the item selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AdapterView.ItemSelectedEventArgs"/> instance containing the event data.</param>
        void _list_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!this.IsEnabled)
            {
                return;
            }

            // Selection, such as by keyboard or trackpad, raises the same event and command as a
            // click, so a handler may run for both.
            if (this.ItemSelected != null)
            {
                this.ItemSelected(this, this._listAdapter.GetRowAtIndex(e.Position));
            }

            if (this.ItemSelectedCommand != null)
            {
                this.ItemSelectedCommand.Execute(this._listAdapter.GetRowAtIndex(e.Position));
            }
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        public ObservableCollection<T> DataSource
        {
            get
            {
                // The adapter exists only after DataSource or SegmentedDataSource has been
                // assigned, so this must not be read before that.
                return _listAdapter.ItemsSource;
            }

            set
            {
                // A null value is ignored, leaving the current items and adapter in place.
                if (value != null)
                {
                    // The adapter is given the current top activity from MvvmCross, while the
                    // views themselves use the application context.
                    Activity ca = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

                    // The adapter is created only once, on the first non-null assignment, so the
                    // click and toggle handlers are attached once and later assignments only swap
                    // the items.
                    if (this._listAdapter == null)                      
                    {
                        this._listAdapter = new QuaralinListAdapter<T, R>(ca);
                        this._listAdapter.ImageClicked += this._listAdapter_ImageClicked;
                        this._listAdapter.ButtonClicked += this._listAdapter_ButtonClicked;
                        this._listAdapter.ToggleChanged += this._listAdapter_ToggleChanged;
                        this._list.Adapter = this._listAdapter;
                    }

                    this._listAdapter.ItemsSource = value;
                    this._listAdapter.NotifyDataSetChanged();
                    // Redraws the list's state after the items change.
                    this._list.RefreshDrawableState();
                }
            }
        }

        /// <summary>
        /// Handles the ToggleChanged event of the _listAdapter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Boolean"/> instance containing the event data.</param>
        void _listAdapter_ToggleChanged(object sender, bool e)
        {
            // Only runs while the element is enabled and the command reports it can execute;
            // SelectedItem is null when the sender's ItemData is not a T.
            if (this.IsEnabled && this.ItemToggledCommand != null && this.ItemToggledCommand.CanExecute())
            {
                QuaralinToggle toggle = sender as QuaralinToggle;
                this.ItemToggledCommand.Execute(
                    new ToggleInfo<T>
                        { Tag = toggle.Tag, SelectedItem = toggle.ItemData as T, ToggleState = e });
            }
        }

        /// <summary>
        /// Handles the ButtonClicked event of the _listAdapter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _listAdapter_ButtonClicked(object sender, EventArgs e)
        {
            if (this.IsEnabled && this.ButtonClickedCommand != null && this.ButtonClickedCommand.CanExecute())
            {
                QuaralinButton btn = sender as QuaralinButton;
                this.ButtonClickedCommand.Execute(
                    new ClickInfo<T> { Tag = btn.Tag, SelectedItem = btn.ItemData as T });
            }
        }

        void _listAdapter_ImageClicked(object sender, EventArgs e)
        {
            if (this.IsEnabled && this.ImageClickedCommand != null && this.ImageClickedCommand.CanExecute())
            {
                QuaralinImage img = sender as QuaralinImage;
                this.ImageClickedCommand.Execute(
                    new ClickInfo<T> { Tag = img.Tag, SelectedItem = img.ItemData as T });
            }
        }

        /// <summary>
        ///     Gets or sets the database data source.
        /// </summary>
        public IDbResultSet DbDataSource { get; set; }

        /// <summary>
        ///     Gets or sets the segmented data source.
        /// </summary>
        public List<SegmentedList<T>> SegmentedDataSource
        {
            get
            {
                return this._listAdapter.SectionedItemsSource;
            }

            set
            {
                Activity ca = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

                // Unlike DataSource, every assignment builds a new adapter, replaces the list's
                // adapter and attaches the handlers again; a null value is passed through to the
                // adapter.
                this._listAdapter = new QuaralinListAdapter<T, R>(ca);
                this._listAdapter.ImageClicked += this._listAdapter_ImageClicked;
                this._listAdapter.ButtonClicked += this._listAdapter_ButtonClicked;
                this._listAdapter.ToggleChanged += this._listAdapter_ToggleChanged;
                this._listAdapter.SectionedItemsSource = value;
                this._list.Adapter = this._listAdapter;
                this._listAdapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible
        {
            get
            {
                return this.Visibility == ViewStates.Visible;
            }

            set
            {
                // Gone, not Invisible, so a hidden list takes no layout space.
                this.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public int Height
        {
            get
            {
                // This is the laid-out height, which is 0 until Android has measured the list, not
                // necessarily the value last set.
                return this._list.Height;
            }

            set
            {
                // Replaces the layout parameters with full width and a fixed height, scaled from
                // the given value.
                this._list.LayoutParameters = new LinearLayout.LayoutParams(-1, value.Scaled());
            }
        }

        /// <summary>
        /// Refreshes the completed.
        /// </summary>
        public void RefreshCompleted()
        {
            if (this._refresher != null)
            {
                // Stops the pull-to-refresh spinner started by the user's swipe.
                this._refresher.Refreshing = false;
            }
        }


        /// <summary>
        /// Gets or sets the image clicked command.
        /// </summary>
        /// <value>
        /// The image clicked command.
        /// </value>
        public MvxCommand<ClickInfo<T>> ImageClickedCommand { get; set; }

        /// <summary>
        /// Gets or sets the button clicked command.
        /// </summary>
        /// <value>
        /// The button clicked command.
        /// </value>
        public MvxCommand<ClickInfo<T>> ButtonClickedCommand { get; set; }

        /// <summary>
        /// Gets or sets the item toggled command.
        /// </summary>
        /// <value>
        /// The item toggled command.
        /// </value>
        public MvxCommand<ToggleInfo<T>> ItemToggledCommand { get; set; }
    }
}
