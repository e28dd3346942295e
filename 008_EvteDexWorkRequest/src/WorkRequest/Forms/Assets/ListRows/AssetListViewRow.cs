/*
 * Shows one asset in a picker list as a single description label, and forwards the list row
 * interface to the base row's own members.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Assets;

namespace EvteDex.WorkRequest.Forms.Assets.ListRows
{
    public class AssetListViewRow : QuaralinListRow<AssetMaster>, IQuaralinListRow<AssetMaster>
    {
        private IQuaralinLabel _assetName;
        private AssetMaster _assetModel;

        public AssetListViewRow()
        {
        }


        public override void LoadView()
        {
            _assetName = ControlFactory.CreateQuaralinLabelValue();
            _assetName.Left = StyleManager.Instance.SizeCardMargin;
            // The label's height matches RowHeight, so the text fills the whole 48-unit row;
            // change both together.
            _assetName.Height = 48;
            // Names the same asset field that the DataContext setter writes into the label.
            _assetName.BindingProperty = "asm_c_description";
            
            AddChild(_assetName);
        }


        public override double RowHeight => 48;


        public AssetMaster DataContext
        {
            get { return _assetModel; }
            // LoadView must have run first, since the setter writes into the label, and the value
            // must not be null.
            set
            {
                _assetModel = value;
                _assetName.Text = value.asm_c_description;
            }
        }

        /// <summary>
        /// Each explicit interface member just passes through to the inherited member of the same
        /// name.
        /// </summary>
        IQuaralinListRowBinder<AssetMaster> IQuaralinListRow<AssetMaster>.Binder
        {
            get { return Binder; }
            set { Binder = value; }
        }

        void IQuaralinListRow<AssetMaster>.SetBackground(Color color)
        {
            base.SetBackground(color);
        }

        bool IQuaralinListRow<AssetMaster>.ShowNavImage
        {
            get { return ShowNavImage; }
            set { ShowNavImage = value; }
        }

        Color IQuaralinListRow<AssetMaster>.BorderColor
        {
            get { return BorderColor; }
            set { BorderColor = value; }
        }
        double? IQuaralinListRow<AssetMaster>.BorderThickness
        {
            get { return BorderThickness; }
            set { BorderThickness = value; }
        }

    }
}
