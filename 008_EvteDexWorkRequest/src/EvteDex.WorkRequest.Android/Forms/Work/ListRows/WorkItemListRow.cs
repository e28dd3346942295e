/*
 * Shows one work order summary as a list row. LoadView creates the labels, the type icon and a
 * thin top strip at fixed offsets. The DataContext setter copies the summary's values into those
 * controls and picks one of two layouts, depending on whether the details text is empty.
 * CalculateRowHeight applies the same rule from the model alone. LoadView must run before
 * DataContext is assigned, because the setter writes to the controls it creates.
 */
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using static ZenleLin.Core.AppServices.StyleManager;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Work;
using System;

namespace EvteDex.WorkRequest.Forms.Work.ListRows
{
    public class WorkItemListRow : QuaralinListRow<WorkOrderSummary>, IQuaralinListRow<WorkOrderSummary>
    {
        /// <summary>
        /// Starts at the taller layout's height. The DataContext setter switches it between 80 and
        /// 64, and RowHeight returns it.
        /// </summary>
        double _rowHeight = 80;
        IQuaralinLabel _workOrderDetails;
        IQuaralinLabel _description;
        IQuaralinLabel _location;
        IQuaralinLabel _timeSpent;
        IQuaralinImage _woType;
        IQuaralinRectangle _topBorder;
        /// <summary>
        /// Holds the last summary assigned through DataContext, which the getter returns unchanged.
        /// </summary>
        WorkOrderSummary _item;

        public WorkItemListRow() : base() { }

        public override void LoadView()
        {
            // The labels stack at Top 0 (description), 18 (location) and 36 (details), with the
            // time label below them. The details label fills the row's width and is hidden when
            // the summary has no details.
            _workOrderDetails = ControlFactory.CreateQuaralinLabelValue();
            _workOrderDetails.Left = 7;
            _workOrderDetails.HorizontalAlignment = HorizontalAlignment.Fill;
            _workOrderDetails.Height = 30;
            _workOrderDetails.Top = 36;
            _workOrderDetails.Font = AppFonts.Body;
            _workOrderDetails.BindingProperty = "wom_c_details";
            _workOrderDetails.Color = StyleManager.Instance.ColorForeground;
            AddChild(_workOrderDetails);

            _description = ControlFactory.CreateQuaralinLabelValue();
            _description.Left = 7;
            _description.Height = 30;
            _description.Top = 0;
            _description.Width = 240;
            _description.HorizontalAlignment = HorizontalAlignment.Left;
            _description.Right = 50;
            _description.FontFamily = AppFontFamily.Semibold;
            _description.Font = AppFonts.Body;
            _description.BindingProperty = "wom_c_description";
            // Uses the same TintColor binding as the top strip's background, so the title and the
            // strip share the work order's tint.
            _description.ForegroundColorBindingProperty = "TintColor";
            AddChild(_description);

            _location = ControlFactory.CreateQuaralinLabelValue();
            _location.Left = 7;
            _location.HorizontalAlignment = HorizontalAlignment.Left;
            _location.Width = 240;
            _location.Right = 50;
            _location.Height = 30;
            _location.Top = 18;
            _location.Font = AppFonts.Small;
            // The location is always drawn in this fixed grey, whatever the item's tint.
            _location.Color = Color.ColorFromARGB(255, 113, 116, 126);
            _location.FontFamily = AppFontFamily.Regular;
            _location.BindingProperty = "Location";
            AddChild(_location);
            _timeSpent = ControlFactory.CreateQuaralinLabelValue();
            _timeSpent.Left = 7;
            _timeSpent.Width = 200;
            _timeSpent.Height = 24;
            _timeSpent.Top = 56;
            _timeSpent.FontFamily = AppFontFamily.Semibold;
            _timeSpent.Font = AppFonts.Body;
            _timeSpent.BindingProperty = "TimeWorkedDisplay";
            AddChild(_timeSpent);

            // A 22 by 22 icon held 7 units from the right edge, near the top of the row.
            _woType = ControlFactory.CreateQuaralinImage();
            _woType.Width = 22;
            _woType.Height = 22;
            _woType.Right = 7;
            _woType.Top = 10;
            _woType.ImageNameBindingProperty = "WorkTypeIcon";
            _woType.HorizontalAlignment = HorizontalAlignment.Right;
            AddChild(_woType);

            // A strip 5 units high at the top of the row. Its width is 0, but the Fill alignment
            // stretches it across the row.
            _topBorder = ControlFactory.CreateQuaralinRectangle(0, 0, 0, 5);
            _topBorder.HorizontalAlignment = HorizontalAlignment.Fill;
            _topBorder.BackgroundColorBindingProperty = "TintColor";
            AddChild(_topBorder);
        }

        public WorkOrderSummary DataContext
        {
            get
            {
                return _item;
            }
            set
            {
                // The value is dereferenced straight away, so assigning null throws. The controls
                // are only non-null after LoadView has run.
                _item = value;
                _description.Text = _item.wom_c_description;
                _description.Color = _item.TintColor.ToColor();
                _workOrderDetails.Text = _item.wom_c_details;
                _location.Text = _item.Location;
                _timeSpent.Text = _item.TimeWorkedDisplay;
                _woType.ImageName = _item.WorkTypeIcon;
                _topBorder.BackgroundColor = _item.TintColor.ToColor();
                // Example: with empty details the row shrinks from 80 to 64, and the time label
                // moves up from 56 to 38, taking the space the hidden details label used.
                if (String.IsNullOrEmpty(_item.wom_c_details))
                {
                    _rowHeight = 64;
                    _timeSpent.Top = 38;
                    _workOrderDetails.Text = "not empty";
                    _workOrderDetails.IsVisible = false;
                }
                else
                {
                    _rowHeight = 80;
                    _timeSpent.Top = 56;
                    _workOrderDetails.IsVisible = true;
                }

                _woType.ImageName = _item.WorkTypeIcon;
            }
        }

        /// <summary>
        /// Returns the height chosen by the most recent DataContext assignment, or 80 if none has
        /// happened yet.
        /// </summary>
        public override double RowHeight
        {
            get
            {
                return _rowHeight;
            }
        }

        /// <summary>
        /// Applies the setter's 64/80 rule to the model alone, so a list can size a row before
        /// binding it. The cell width does not change the result.
        /// </summary>
        public override double CalculateRowHeight(WorkOrderSummary model, double cellWidth)
        {
            if (String.IsNullOrEmpty(model.wom_c_details))
            {
                return 64;
            }
            else
            {
                return 80;
            }
        }

        #region Explicit Implementation
        /// <summary>
        /// The explicit interface members below all forward to the matching base-class members, so
        /// interface callers read and write the same state as direct callers.
        /// </summary>
        IQuaralinListRowBinder<WorkOrderSummary> IQuaralinListRow<WorkOrderSummary>.Binder
        {
            get
            {
                return Binder;
            }

            set
            {
                Binder = value;
            }
        }

        void IQuaralinListRow<WorkOrderSummary>.SetBackground(Color color)
        {
            base.SetBackground(color);
        }

        bool IQuaralinListRow<WorkOrderSummary>.ShowNavImage
        {
            get
            {
                return base.ShowNavImage;
            }

            set
            {
                base.ShowNavImage = value;
            }
        }

        Color IQuaralinListRow<WorkOrderSummary>.BorderColor
        {
            get
            {
                return base.BorderColor;
            }

            set
            {
                base.BorderColor = value;
            }
        }

        double? IQuaralinListRow<WorkOrderSummary>.BorderThickness
        {
            get
            {
                return base.BorderThickness;
            }

            set
            {
                base.BorderThickness = value;
            }
        }
        #endregion
    }
}
