/*
 * Scrollable side menu that stacks sections vertically in a fixed-width container. The width is
 * three quarters of the visible display frame's right edge, so a frame ending at 1080 gives 810.
 * Sections are added through CreateMenuSection. Hiding is left to others: Hide raises HideMe for
 * subscribers to act on, and menu sections call it when one of their items is clicked.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinMenu : ScrollView, IQuaralinMenu
    {
        public int MenuWidth { get; set; }

        private LinearLayout _menuContainer;

        private List<QuaralinMenuSection> _sections = new List<QuaralinMenuSection>();

        public event EventHandler HideMe;

        public List<IQuaralinMenuSection> Sections
        {
            get
            {
                return null;
            }
        }
        public string Caption { get; set; }

        public QuaralinMenu(Context context) : base(context)
        {            
            Rect visibleFrameRect = new Rect();
            this.GetWindowVisibleDisplayFrame(visibleFrameRect);
            MenuWidth = (int)(visibleFrameRect.Right * 0.75);
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            _menuContainer = new LinearLayout(global::Android.App.Application.Context) { LayoutParameters = new LinearLayout.LayoutParams(MenuWidth, ViewGroup.LayoutParams.WrapContent) };
            _menuContainer.Orientation = Orientation.Vertical;
            SetBackgroundColor(StyleManager.Instance.ColorMenuBackground.ToAndroid());
            AddView(_menuContainer);
		}

        public IQuaralinMenuSection CreateMenuSection(string caption)
        {
            QuaralinMenuSection newMenuSection = new QuaralinMenuSection(this) { Caption = caption };
            // Each section gets 10 pixels of bottom padding, not passed through Scaled, to
            // separate it from the next.
            newMenuSection.SetPadding(0, 0, 0, 10);
            _sections.Add(newMenuSection);
            _menuContainer.AddView(newMenuSection);
            return newMenuSection;
        }

        /// <summary>
        /// Reading reflects the view's Visibility, but setting only calls Show or Hide, neither of
        /// which changes Visibility itself.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return (this.Visibility == ViewStates.Visible);
            }
            set
            {
                if (value)
                    this.Show();
                else
                    this.Hide();
            }
        }

        public void Show()
        {
        }

        public void Hide()
        {
            // Raised with null EventArgs.
            if (HideMe != null)
                HideMe(this, null);
        }
    }
}
