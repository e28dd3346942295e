/*
 * Shows a CVPItem's Caption and Value as two stacked multi-line labels in a list row. LoadView
 * must run first, because the DataContext setter writes into the labels it creates. Setting
 * DataContext fills both labels, sizes each to its text at a fixed width of 275, and places the
 * value below the caption. RowHeight measures the current item by building temporary labels in
 * CalculateRowHeight.
 */
using System;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Meta;
using MvvmCross.Platform;

namespace EvteDex.WorkRequest.Forms.Assets.ListRows
{
    public class CVPItemListViewRow : QuaralinListRow<CVPItem>, IQuaralinListRow<CVPItem>
    {
        /// <summary>
        /// Created in LoadView and null until it runs.
        /// </summary>
        private IQuaralinLabel _cvpCaption;
        private IQuaralinLabel _cvpValue;

        /// <summary>
        /// The item last assigned through DataContext, which RowHeight measures.
        /// </summary>
        private CVPItem _cvpItem;

        public CVPItemListViewRow() : base()
        {

        }

        public override void LoadView()
        {
            _cvpCaption = ControlFactory.CreateQuaralinLabelValue();
            _cvpCaption.Left = StyleManager.Instance.SizeCardMargin;
            _cvpCaption.HorizontalAlignment = HorizontalAlignment.Fill;
            _cvpCaption.VerticalAlignment = VerticalAlignment.Top;
            _cvpCaption.Width = 275;
            _cvpCaption.Right = StyleManager.Instance.SizeCardMargin;
            _cvpCaption.MaxLines = 0;
            _cvpCaption.Font = StyleManager.AppFonts.LabelResultCaption;
            _cvpCaption.BindingProperty = "Caption"; 
            _cvpCaption.FontFamily = StyleManager.AppFontFamily.SourceSansSemibold;

            AddChild(_cvpCaption);

            _cvpValue = ControlFactory.CreateQuaralinLabelValue();
            _cvpValue.Left = StyleManager.Instance.SizeCardMargin;
            _cvpValue.HorizontalAlignment = HorizontalAlignment.Fill;
            _cvpValue.VerticalAlignment = VerticalAlignment.Top;
            _cvpValue.Width = 275;
            _cvpValue.Right = StyleManager.Instance.SizeCardMargin;
            _cvpValue.MaxLines = 0;
            _cvpValue.Font = StyleManager.AppFonts.LabelResultValue;
            _cvpValue.BindingProperty = "Value";
            _cvpValue.FontFamily = StyleManager.AppFontFamily.SourceSansRegular;

            AddChild(_cvpValue);
        }

        public override double RowHeight
        {
            get
            {
                // Before any item is set, this passes null and the height is 0.
                return CalculateRowHeight(_cvpItem, 275);
            }
        }

        public override double CalculateRowHeight(CVPItem model, double cellWidth)
        {
            // A missing model gives the row no height.
            if (model == null)
            {
                return 0;
            }

            double captionHeight = 0;
            double valueHeight = 0;

            // Null or empty text adds no height and needs no measuring label.
            if (!string.IsNullOrEmpty(model.Caption))
            {
                // Created only for measuring and never added to the row.
                var captionLabel = ControlFactory.CreateQuaralinLabelValue();
                captionLabel.Text = model.Caption.Trim();
                captionLabel.MaxLines = 0;
                captionLabel.Width = 275;
                captionLabel.Font = StyleManager.AppFonts.LabelResultValue;
                captionHeight = captionLabel.CalculateHeight(275);
            }

            if (!string.IsNullOrEmpty(model.Value))
            {
                var valueLabel = ControlFactory.CreateQuaralinLabelValue();
                valueLabel.Text = model.Value.Trim();
                valueLabel.MaxLines = 0;
                valueLabel.Width = 275;
                valueLabel.Font = StyleManager.AppFonts.LabelResultValue;
                valueHeight = valueLabel.CalculateHeight(275);
            }

            // Four margins plus 4 cover the two-margin top offset, the 4-unit gap between labels
            // and two margins below; for example, margin 8 with heights 20 and 40 gives 20+40+32+4
            // = 96.
            return captionHeight + valueHeight + StyleManager.Instance.SizeCardMargin * 4 + 4;
        }

        public CVPItem DataContext
        {
            get
            {
                return _cvpItem;
            }
            set
            {
                _cvpItem = value;

                _cvpCaption.Text = value.Caption;
                _cvpCaption.Height = _cvpCaption.CalculateHeight(275);
                // Two card margins down, matching two of the margins counted in
                // CalculateRowHeight.
                _cvpCaption.Top = StyleManager.Instance.SizeCardMargin*2;

                _cvpValue.Text = value.Value;
                _cvpValue.Height = _cvpValue.CalculateHeight(275);
                // The value starts 4 units below the caption's bottom; for example, margin 8 and
                // caption height 20 give 16+20+4 = 40.
                _cvpValue.Top = _cvpCaption.Top + _cvpCaption.Height + 4;
            }
        }
   }
}
