/*
 * Draws one LocationMaster as a 48-unit row showing only its description; LocationSelectionForm's
 * list uses it. LoadView builds the label that the DataContext setter later fills, so it has to
 * run first. Binder, SetBackground, ShowNavImage, BorderColor and BorderThickness are implemented
 * explicitly and forward to the inherited members of the same name.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Common;

namespace ZenleLin.Core.Forms.ListRows
{
    /// <summary>
    ///     Row for the allocated items
    /// </summary>
    public class LocationListRow : QuaralinListRow<LocationMaster>, IQuaralinListRow<LocationMaster>
    {
        private IQuaralinLabel _locationName;

        private LocationMaster _locationModel;

        public LocationListRow()
        {
            
        }

        public override void LoadView()
        {
            _locationName = ControlFactory.CreateQuaralinLabelValue();
            _locationName.Top = 0;
            // The left inset comes from the shared StyleManager card margin, the same one
            // AssetListRow uses.
            _locationName.Left = StyleManager.Instance.SizeCardMargin;
            _locationName.Height = 48;
            _locationName.BindingProperty = "lom_c_description";

            AddChild(_locationName);
        }

        public override double RowHeight
        {
            get
            {
                return 48;
            }
        }

        public LocationMaster DataContext
        {
            get
            {
                return _locationModel;
            }
            set
            {
                // value is dereferenced for its description, so a null DataContext throws here.
                _locationModel = value;

                _locationName.Text = value.lom_c_description;
            }


        }

        IQuaralinListRowBinder<LocationMaster> IQuaralinListRow<LocationMaster>.Binder
        {
            get
            {
                return Binder;
            }
            set
            {
                // Binder here names the inherited member, because an explicit implementation
                // cannot be reached by its simple name, so there is no self-recursion.
                Binder = value;
            }
        }

        void IQuaralinListRow<LocationMaster>.SetBackground(Color color)
        {
            // Likewise this.SetBackground resolves to the base method, not back to this explicit
            // one.
            this.SetBackground(color);
        }

        bool IQuaralinListRow<LocationMaster>.ShowNavImage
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

        Color IQuaralinListRow<LocationMaster>.BorderColor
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

        double? IQuaralinListRow<LocationMaster>.BorderThickness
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
