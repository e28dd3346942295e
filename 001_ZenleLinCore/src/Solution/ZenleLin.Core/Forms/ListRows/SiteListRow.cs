/*
 * Draws one SiteSummary as a card: the site name in large bold type, up to two address lines
 * beneath it, and a phone number to the right of the first address line. LoadView places all four
 * labels in a fixed grid. The DataContext setter then hides empty labels and moves or stretches
 * the rest. CalculateRowHeight gives 74 when both address lines are present and 48 otherwise.
 * LoadView must run before DataContext is assigned, because the setter writes into the labels it
 * creates.
 */
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Controls;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Rows;

namespace ZenleLin.Core.Forms.ListRows
{
    public class SiteListRow : QuaralinListRow<SiteSelectionViewModel.SiteSummary>, IQuaralinListRow<SiteSelectionViewModel.SiteSummary>
    {
        private IQuaralinLabel _siteName;

        private IQuaralinLabel _siteAddress1;

        private IQuaralinLabel _siteAddress2;

        private IQuaralinLabel _phone;

        private SiteSelectionViewModel.SiteSummary _siteModel;

        public SiteListRow()
        {

        }

        public override void LoadView()
        {
            // Grid: the name spans 0 to 28, the first address 28 to 52 and the second address 52
            // to 76, each starting at the card margin. The phone spans 28 to 52 and starts at x
            // 190.
            _siteName = ControlFactory.CreateQuaralinLabelValue();
            _siteName.Top = 0;
            _siteName.Font = StyleManager.AppFonts.Large;
            _siteName.FontFamily = StyleManager.AppFontFamily.Bold;
            _siteName.Left = StyleManager.Instance.SizeCardMargin;
            _siteName.Height = 28;
            _siteName.BindingProperty = "SiteDisplay";

            _siteAddress1 = ControlFactory.CreateQuaralinLabelCaption();
            _siteAddress1.Top = 28;
            _siteAddress1.Left = StyleManager.Instance.SizeCardMargin;
            _siteAddress1.Height = 24;
            // Width 180 measured from the card margin ends before the phone label's Left of 190 as
            // long as the margin is 10 or less.
            _siteAddress1.Width = 180;
            _siteAddress1.BindingProperty = "AddressLineOneDisplay";

            _siteAddress2 = ControlFactory.CreateQuaralinLabelCaption();
            _siteAddress2.Top = 52;
            _siteAddress2.Left = StyleManager.Instance.SizeCardMargin;
            _siteAddress2.Height = 24;
            _siteAddress2.Width = 180;
            _siteAddress2.BindingProperty = "AddressLineTwoDisplay";

            _phone = ControlFactory.CreateQuaralinLabelValue();
            _phone.Top = 28;
            _phone.Left = 190;
            _phone.Height = 24;
            _phone.Width = 120;
            _phone.BindingProperty = "Phone";

            AddChild(_siteName);
            AddChild(_siteAddress1);
            AddChild(_siteAddress2);
            AddChild(_phone);
        }

        public override double RowHeight
        {
            get
            {
                return 48;
            }
        }

        public SiteSelectionViewModel.SiteSummary DataContext
        {
            get
            {
                return _siteModel;
            }
            set
            {
                _siteModel = value;

                _siteName.Text = value.SiteDisplay;

                // Example traces: if line one is empty and line two is filled, line one is hidden
                // and line two moves up to Top 24, just under the name. If both are empty, both
                // are hidden and the name stretches to 48 to fill the row.
                if (string.IsNullOrEmpty(value.AddressLineOneDisplay))
                {
                    // First address line is blank
                    _siteAddress1.IsVisible = false;

                    if (string.IsNullOrEmpty(value.AddressLineTwoDisplay))
                    {
                        // Both address lines are blank
                        _siteAddress2.IsVisible = false;

                        _siteName.Height = 48;
                    }
                    else
                    {
                        // Moved up from 52 so line two takes the empty first-line slot instead of
                        // leaving a gap.
                        _siteAddress2.Top = 24;
                    }
                }
                else
                {
                    _siteAddress1.Text = value.AddressLineOneDisplay;

                    if (string.IsNullOrEmpty(value.AddressLineTwoDisplay))
                    {
                        _siteAddress2.IsVisible = false;
                    }
                    else
                    {
                        _siteAddress2.Text = value.AddressLineTwoDisplay;
                    }
                }

                // _siteModel was just set to value, so this checks the same Phone that is copied
                // below.
                if (string.IsNullOrEmpty(_siteModel.Phone))
                {
                    _phone.IsVisible = false;
                }
                else
                {
                    _phone.Text = value.Phone;
                }
            }
        }

        public double CalculateRowHeight(SiteSelectionViewModel.SiteSummary model)
        {
            // Returns 74 only when both address lines are filled, so the name and two caption
            // lines can stack. Every other case, including an all-empty summary, gets 48, the same
            // value RowHeight returns.
            if (!string.IsNullOrEmpty(model.AddressLineOneDisplay) && !string.IsNullOrEmpty(model.AddressLineTwoDisplay))
            {
                return 74;
            }
            else if (!string.IsNullOrEmpty(model.AddressLineOneDisplay) || !string.IsNullOrEmpty(model.AddressLineTwoDisplay) || !string.IsNullOrEmpty(model.Phone))
            {
                return 48;
            }
            else
            {
                return 48;
            }            
        }

        IQuaralinListRowBinder<SiteSelectionViewModel.SiteSummary> IQuaralinListRow<SiteSelectionViewModel.SiteSummary>.Binder
        {
            get
            {
                return this.Binder;
            }
            set
            {
                this.Binder = value;
            }
        }

        void IQuaralinListRow<SiteSelectionViewModel.SiteSummary>.SetBackground(Color color)
        {
            // Calls the base SetBackground; the explicit implementation can be reached only
            // through the interface, so this does not recurse.
            SetBackground(color);
        }

        bool IQuaralinListRow<SiteSelectionViewModel.SiteSummary>.ShowNavImage
        {
            get
            {
                return this.ShowNavImage;
            }
            set
            {
                this.ShowNavImage = value;
            }
        }

        Color IQuaralinListRow<SiteSelectionViewModel.SiteSummary>.BorderColor
        {
            get
            {
                return this.BorderColor;
            }
            set
            {
                this.BorderColor = value;
            }
        }

        double? IQuaralinListRow<SiteSelectionViewModel.SiteSummary>.BorderThickness
        {
            get
            {
                return this.BorderThickness;
            }
            set
            {
                this.BorderThickness = value;
            }
        }
    }
}
