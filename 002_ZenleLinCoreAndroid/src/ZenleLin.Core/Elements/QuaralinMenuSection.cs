/*
 * Vertical LinearLayout for one menu section: a bold caption label comes first, followed by the
 * items created through CreateMenuItem. Each created item is wired so that clicking it also hides
 * the parent menu. The caption is made bold by wrapping it in a SpannableString with a bold span
 * over its full length.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Android.Elements
{
    public class QuaralinMenuSection : LinearLayout, IQuaralinMenuSection
    {
        public IQuaralinMenu _parentMenu;

        private TextView _menuSectionLabel;

        private List<IQuaralinMenuItem> _menuItems = new List<IQuaralinMenuItem>();
        public List<IQuaralinMenuItem> MenuItems
        {
            get
            {
                return _menuItems;
            }
        }

        public string Caption { 
            get
            {
                return _menuSectionLabel.Text;
            }
            set
            {
                global::Android.Text.SpannableString spanString = new global::Android.Text.SpannableString(value);
                // New text replaces the old spans, so bold is applied again on every caption
                // change.
                spanString.SetSpan(new global::Android.Text.Style.StyleSpan(global::Android.Graphics.TypefaceStyle.Bold), 0, spanString.Length(), 0);
                _menuSectionLabel.SetText(spanString, TextView.BufferType.Normal);        
            }
        }

        public QuaralinMenuSection(QuaralinMenu menu) : base (global::Android.App.Application.Context)
        {
            _parentMenu = menu;

            _menuSectionLabel = new TextView(this.Context);
            _menuSectionLabel.SetTextColor(StyleManager.Instance.ColorMenuForeground.ToAndroid());
            _menuSectionLabel.SetTextSize(global::Android.Util.ComplexUnitType.Sp, StyleManager.Instance.FontSizeMenuSectionTitle.FontSize());
            // Bolds the label's initial text, before any caption is assigned.
            global::Android.Text.SpannableString spanString = new global::Android.Text.SpannableString(_menuSectionLabel.Text);
            spanString.SetSpan(new global::Android.Text.Style.StyleSpan(global::Android.Graphics.TypefaceStyle.Bold), 0, spanString.Length(), 0);
            _menuSectionLabel.SetText(spanString, TextView.BufferType.Normal);
            LinearLayout.LayoutParams menuItemParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // Left margin of 4, scaled; the label stays first because it is added before any item.
            menuItemParams.Gravity = GravityFlags.Bottom;
            menuItemParams.SetMargins(4.Scaled(), 0, 0, 0);
            LayoutParameters = menuItemParams;
            this.AddView(_menuSectionLabel);
            Orientation = Orientation.Vertical;
        }

        public IQuaralinMenuItem CreateMenuItem(string caption)
        {
            QuaralinMenuItem newMenuItem = new QuaralinMenuItem() { Caption = caption };
            // The item subscribed its own click handler in its constructor, so its command runs
            // and MenuClicked fires before this handler hides the menu.
            newMenuItem.Click += item_Click;
            _menuItems.Add(newMenuItem);
            this.AddView(newMenuItem);
            return newMenuItem;
        }

        void item_Click(object sender, EventArgs e)
        {
            // For the QuaralinMenu passed to the constructor, Hide raises HideMe.
            _parentMenu.Hide();
        }
    }
}
