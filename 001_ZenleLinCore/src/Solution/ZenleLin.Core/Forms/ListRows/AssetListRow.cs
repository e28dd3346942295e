/*
 * Draws one AssetMaster as a single 48-unit row that holds only its description label;
 * AssetPickerForm's list uses it. LoadView creates the label and must run before DataContext is
 * set, since the setter writes into that label. The explicit interface members pass ShowNavImage,
 * BorderColor and BorderThickness straight through to the base row properties.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.AppServices;
using ZenleLin.Models.Assets;

using ZenleLin.Core.Rows;
using ZenleLin.Core.Resources;

namespace ZenleLin.Core.Forms.ListRows
{
    /// <summary>
    ///     Row for the allocated items
    /// </summary>
    public class AssetListRow : QuaralinListRow<AssetMaster>, IQuaralinListRow<AssetMaster>
    {
        private IQuaralinLabel _assetName;

        private AssetMaster _assetModel;

        public AssetListRow()
        {

        }

        public override void LoadView()
        {
            _assetName = ControlFactory.CreateQuaralinLabelValue();
            _assetName.Top = 0;
            _assetName.Left = StyleManager.Instance.SizeCardMargin;
            // Matches RowHeight, so the label fills the full row from Top 0.
            _assetName.Height = 48;
            // Names the same model property that the DataContext setter copies into Text.
            _assetName.BindingProperty = "asm_c_description";

            AddChild(_assetName);


        }

        public override double RowHeight
        {
            get
            {
                return 48;
            }
        }

        public AssetMaster DataContext
        {
            get
            {
                return _assetModel;
            }
            set
            {
                // value must not be null, because its description is read right after it is
                // stored.
                _assetModel = value;

                _assetName.Text = value.asm_c_description;
            }
        }

        public IQuaralinListRowBinder<AssetMaster> Binder
        {
            get;
            set;
        }

        public void SetBackground(Color color)
        {
            
        }

        bool IQuaralinListRow<AssetMaster>.ShowNavImage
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

        Color IQuaralinListRow<AssetMaster>.BorderColor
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

        double? IQuaralinListRow<AssetMaster>.BorderThickness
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
