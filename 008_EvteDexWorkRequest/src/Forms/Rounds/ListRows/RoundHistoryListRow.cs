/*
 * Renders one row of a round history list from a RoundHistoryDetailsDisplay item. LoadView creates
 * the labels and a checkmark image at fixed offsets. The DataContext setter then copies the item's
 * fields into those controls and turns the inspection status code into localized text. LoadView
 * must run before DataContext is assigned, because the setter writes straight into the controls
 * that LoadView creates. The explicit interface members pass through to the inherited row members,
 * so the list can drive the row through IQuaralinListRow.
 */
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Rounds.ReadOnlyViews;
using System;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.Forms.Rounds.ListRows
{
    public class RoundHistoryListRow : QuaralinListRow<RoundHistoryDetailsDisplay>, IQuaralinListRow<RoundHistoryDetailsDisplay>
    {
        private IQuaralinLabel _roundAsset;
        private IQuaralinLabel _roundAssetId;
        private IQuaralinLabel _roundLocation;
        private IQuaralinLabel _roundScanStatusLabel;
        private IQuaralinLabel _roundScanStatus;
        private IQuaralinLabel _roundInspectionStatusLabel;
        private IQuaralinLabel _roundInspectionStatus;

        private IQuaralinImage _checkedImage;

        /// <summary>
        /// Holds the item most recently assigned through DataContext. The getter returns it, and it
        /// stays null until the first assignment.
        /// </summary>
        private RoundHistoryDetailsDisplay _roundMaster;

        public RoundHistoryListRow()
        {
        }

        /// <summary>
        /// Stacks the text in bands from the top. Asset description and asset id sit at 0, location
        /// at 24, inspection status at 44 and scan status at 60. The checkmark image covers 16 to
        /// 64 at the right edge.
        /// </summary>
        public override void LoadView()
        {
            //Round asset
            _roundAsset = ControlFactory.CreateQuaralinLabelValue();
            _roundAsset.Top = 0;
            _roundAsset.Font = StyleManager.AppFonts.Label;
            _roundAsset.FontFamily = StyleManager.AppFontFamily.Bold;
            _roundAsset.Left = StyleManager.Instance.SizeCardMargin;
            _roundAsset.Height = 24;
            _roundAsset.Right = StyleManager.Instance.SizeCardMargin + 100 + 5;
            _roundAsset.HorizontalAlignment = HorizontalAlignment.Left;
            // Each value label also names the item field it shows through BindingProperty, while
            // the DataContext setter fills the same text directly.
            _roundAsset.BindingProperty = "asm_c_description";

            //Round asset Id
            _roundAssetId = ControlFactory.CreateQuaralinLabelValue();
            _roundAssetId.Top = 0;
            _roundAssetId.Font = StyleManager.AppFonts.Label;
            // The asset id is right-aligned in a 100-wide box, with its right offset set to three
            // card margins.
            _roundAssetId.Right = StyleManager.Instance.SizeCardMargin * 3;
            _roundAssetId.Height = 24;
            _roundAssetId.Width = 100;
            _roundAssetId.HorizontalAlignment = HorizontalAlignment.Right;
            _roundAssetId.TextAlignment = TextAlignment.Right;
            _roundAssetId.BindingProperty = "asm_c_asset_id";

            //Round location
            _roundLocation = ControlFactory.CreateQuaralinLabelValue();
            _roundLocation.Top = 24;
            _roundLocation.Font = StyleManager.AppFonts.Label;
            _roundLocation.Left = StyleManager.Instance.SizeCardMargin;
            _roundLocation.HorizontalAlignment = HorizontalAlignment.Left;
            _roundLocation.Height = 16;
            _roundLocation.BindingProperty = "lom_c_description";

            //Round inspection status
            _roundInspectionStatusLabel = ControlFactory.CreateQuaralinLabelCaption();
            _roundInspectionStatusLabel.Top = 44;
            _roundInspectionStatusLabel.Font = StyleManager.AppFonts.Caption;
            _roundInspectionStatusLabel.Left = StyleManager.Instance.SizeCardMargin;
            _roundInspectionStatusLabel.Width = 120;
            _roundInspectionStatusLabel.Height = 18;
            _roundInspectionStatusLabel.Text = LanguageResources.InspectionStatus;

            _roundInspectionStatus = ControlFactory.CreateQuaralinLabelValue();
            _roundInspectionStatus.Top = 44;
            _roundInspectionStatus.Font = StyleManager.AppFonts.Caption;
            // The value starts where its caption ends, at margin plus 120. With a margin of 10,
            // for example, the status text begins at 130.
            _roundInspectionStatus.Left = _roundInspectionStatusLabel.Left + _roundInspectionStatusLabel.Width;
            _roundInspectionStatus.HorizontalAlignment = HorizontalAlignment.Left;
            _roundInspectionStatus.Height = 18;
            _roundInspectionStatus.BindingProperty = "cInspectionStatus";

            //Round scan status
            _roundScanStatusLabel = ControlFactory.CreateQuaralinLabelCaption();
            _roundScanStatusLabel.Top = 60;
            _roundScanStatusLabel.Font = StyleManager.AppFonts.Caption;
            _roundScanStatusLabel.Left = StyleManager.Instance.SizeCardMargin;
            _roundScanStatusLabel.Width = 120;
            // The caption is 24 high here, against 18 for the inspection caption, matching the
            // scan status value below.
            _roundScanStatusLabel.Height = 24;
            _roundScanStatusLabel.Text = LanguageResources.RoundScanStatus;

            _roundScanStatus = ControlFactory.CreateQuaralinLabelValue();
            _roundScanStatus.Top = 60;
            _roundScanStatus.HorizontalAlignment = HorizontalAlignment.Left;
            _roundScanStatus.Font = StyleManager.AppFonts.Caption;
            // The value is placed right after its 120-wide caption, like the inspection status
            // value.
            _roundScanStatus.Left = _roundScanStatusLabel.Left + _roundScanStatusLabel.Width;
            _roundScanStatus.Height = 24;
            _roundScanStatus.BindingProperty = "cScanStatus";

            //Checked image
            _checkedImage = ControlFactory.CreateQuaralinImage();
            _checkedImage.ImageName = "Done";
            _checkedImage.Width = 48;
            _checkedImage.Height = 48;
            _checkedImage.HorizontalAlignment = HorizontalAlignment.Right;
            _checkedImage.Top = 16;
            _checkedImage.Right = StyleManager.Instance.SizeCardMargin;
            // Visibility follows the item's IsChecked field; the DataContext setter also sets
            // IsVisible directly.
            _checkedImage.VisibilityBindingProperty = "IsChecked";

            AddChild(_roundAsset);
            AddChild(_checkedImage);
            AddChild(_roundScanStatusLabel);
            AddChild(_roundAssetId);
            AddChild(_roundLocation);
            AddChild(_roundScanStatus);
            AddChild(_roundInspectionStatusLabel);
            AddChild(_roundInspectionStatus);
        }

        /// <summary>
        /// The fixed height of 85 covers the lowest control, the scan status at top 60 with height
        /// 24, which ends at 84.
        /// </summary>
        public override double RowHeight
        {
            get { return 85; }
        }

        /// <summary>
        /// This property hides the base DataContext with new. Code holding the row as its base type
        /// reaches the base property, not this one. The assigned value must be non-null, because
        /// its fields are read right away.
        /// </summary>
        public new RoundHistoryDetailsDisplay DataContext
        {
            get
            {
                return _roundMaster;
            }
            set
            {
                _roundMaster = value;
                _roundAsset.Text = value.asm_c_description;
                _roundAssetId.Text = value.asm_c_asset_id;
                _roundLocation.Text = value.lom_c_description;
                _roundScanStatus.Text = value.cScanStatus;

                // Maps the inspection fields to text. No linked inspection row (null or
                // Guid.Empty) shows None; a link with a blank status shows Not Started. "I" shows
                // Incomplete, "C" shows Completed, and any other code shows "?". The comparison is
                // case-sensitive, so a linked row with status "c" shows "?".
                if (!value.rhd_u_inm_u_row_id.HasValue || value.rhd_u_inm_u_row_id.Value == Guid.Empty)
                {
                    _roundInspectionStatus.Text = LanguageResources.CommonNone;
                }
                else if (string.IsNullOrEmpty(value.ihm_c_inspection_status))
                {
                    _roundInspectionStatus.Text = LanguageResources.InspectionStatusNotStarted;
                }
                else if (value.ihm_c_inspection_status == "I")
                {
                    _roundInspectionStatus.Text = LanguageResources.CommonStatusIncompleted;
                }
                else if (value.ihm_c_inspection_status == "C")
                {
                    _roundInspectionStatus.Text = LanguageResources.CommonStatusCompleted;
                }
                else
                {
                    _roundInspectionStatus.Text = "?";
                }

                // DataContext here returns _roundMaster, which now holds the value just assigned.
                _checkedImage.IsVisible = DataContext.IsChecked;
            }
        }

        /// <summary>
        /// This and the following explicit interface members forward to the inherited members of
        /// the same name and add no logic of their own.
        /// </summary>
        IQuaralinListRowBinder<RoundHistoryDetailsDisplay> IQuaralinListRow<RoundHistoryDetailsDisplay>.Binder
        {
            get { return Binder; }
            set { Binder = value; }
        }

        void IQuaralinListRow<RoundHistoryDetailsDisplay>.SetBackground(Color color)
        {
            SetBackground(color);
        }

        bool IQuaralinListRow<RoundHistoryDetailsDisplay>.ShowNavImage
        {
            get { return ShowNavImage; }
            set { ShowNavImage = value; }
        }

        Color IQuaralinListRow<RoundHistoryDetailsDisplay>.BorderColor
        {
            get { return BorderColor; }
            set { BorderColor = value; }
        }

        double? IQuaralinListRow<RoundHistoryDetailsDisplay>.BorderThickness
        {
            get { return BorderThickness; }
            set { BorderThickness = value; }
        }
    }
}
