/*
 * Builds entries for the side menu: a TextView styled from StyleManager that runs an MvvmCross
 * command when tapped, plus a listener class that forwards Android menu item clicks to a delegate.
 * A tap on the text view runs TapCommand when CanExecute allows it and then raises MenuClicked in
 * either case. OnItemClickHandler offers the same command path for native menu items and reports
 * whether the command ran. Caption and TapCommand can also be set by name through SetValue.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.Elements;
using ZenleLin.Core.AppServices;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements
{
    /// <summary>
    /// Delegate based wrapper around IMenuItemOnMenuItemClickListener
    /// </summary>
    public class DelegatedMenuItemListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
    {
        readonly Func<IMenuItem, bool> handler;
        public DelegatedMenuItemListener(Func<IMenuItem, bool> handler)
        {
            // Null is rejected at construction so OnMenuItemClick can call the delegate without
            // checking.
            if (handler == null)
                throw new ArgumentNullException("handler");
            this.handler = handler;
        }

        #region IOnMenuItemClickListener implementation

        public bool OnMenuItemClick(IMenuItem item)
        {
            // The delegate's result goes back to Android as whether the click was consumed.
            return handler(item);
        }
        #endregion
    }

    public class QuaralinMenuItem : TextView, IQuaralinMenuItem
    {
        IMenuItem _menuItem;

        public QuaralinMenuItem() : base (global::Android.App.Application.Context)
        {
            this.Click += QuaralinMenuItem_Click;
            SetTextColor(StyleManager.Instance.ColorMenuForeground.ToAndroid());
            SetTextSize(global::Android.Util.ComplexUnitType.Sp, StyleManager.Instance.FontSizeLabel.FontSize());
			LinearLayout.LayoutParams menuItemParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			// Left margin of 12 and top and bottom padding of 6 and 12, all scaled.
			menuItemParams.SetMargins(12.Scaled(), 0, 0, 0);
            this.SetPadding(0, 6.Scaled(), 0, 12.Scaled());
			this.LayoutParameters = menuItemParams;
        }

        private void QuaralinMenuItem_Click(object sender, EventArgs e)
        {
            if (TapCommand != null && TapCommand.CanExecute())
            {
                TapCommand.Execute();
            }
            // MenuClicked fires even when no command ran or CanExecute returned false.
            if (MenuClicked != null)
                MenuClicked(this, null);
        }

        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        public void SetValue(string properyName, object value)
        {
			// Null values are ignored, so a property cannot be cleared through this method.
			if (value == null)
				return;
            // Names match case-insensitively and unknown names are ignored; a value that is not an
            // IMvxCommand sets TapCommand to null through the as cast.
            switch (properyName.ToLower())
            {
                case "tapcommand":
                    TapCommand = value as IMvxCommand;
                    break;
                case "caption":
                    Caption = value.ToString();
                    break;
            }
        }

		public void SetMenuItem(IMenuItem item)
		{
			_menuItem = item;
		}

        /// <summary>
        /// Handles item click
        /// </summary>
        /// <returns>true if it handled and action was taken.</returns>
        /// <param name="item">Item.</param>
        public bool OnItemClickHandler(IMenuItem item)
        {
            if (TapCommand != null && TapCommand.CanExecute())
            {
                TapCommand.Execute();
                // Unlike the click handler, this path never raises MenuClicked.
                return true;
            }
            return false;
        }

        public event EventHandler MenuClicked;

        /// <summary>
        /// An auto-property held on this object, separate from the Android view tag.
        /// </summary>
        public object Tag { get; set; }
        public IMvxCommand TapCommand { get; set; }

        #region IVisibilityElement<IMenuItem> Members

        public bool IsVisible
        {
            get
            {
                return (this.Visibility == ViewStates.Visible);
            }
            set
            {
                // Gone removes the item from layout, so a hidden item takes no space.
                this.Visibility = (value) ? ViewStates.Visible : ViewStates.Gone;
            }
        }
        #endregion
    }
}
