/*
 * Shows one WorkOrderMaster as a card in a list, with description, details, location, requester,
 * assignee, priority, due date, status, a work-type icon and a tinted top border. LoadView creates
 * and adds every control once, and it must run before DataContext is assigned, because the setter
 * dereferences those controls. The DataContext setter calls Clean on the model, fills each label's
 * text with fallbacks for empty fields, then measures the labels and stacks them top to bottom.
 * RowHeight and CalculateRowHeight predict that same stacked height by measuring throwaway labels
 * with matching fonts, widths and fallback texts. The explicit interface members forward to the
 * base row.
 */
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Work;
using System;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.Forms.Work.ListRows
{
    /// <summary>
    /// Server work item list row.
    /// </summary>
    public class ServerWorkItemListRow : QuaralinListRow<WorkOrderMaster>, IQuaralinListRow<WorkOrderMaster>
    {
        /// <summary>
        /// Controls created in LoadView; they stay null until LoadView has run.
        /// </summary>
        private IQuaralinLabel _description, _location, _details;
        /// <summary>
        /// Icon at the top right whose image comes from the model's WorkTypeIcon.
        /// </summary>
        private IQuaralinImage _woType;
        /// <summary>
        /// Thin bar across the top of the card, tinted with the model's TintColor, or white for an
        /// empty result.
        /// </summary>
        private IQuaralinRectangle _topBorder;
        /// <summary>
        /// Each icon label sits beside a text label; priority, due date and status form a
        /// right-hand column beside the location, requester and assignee rows.
        /// </summary>
        private IQuaralinLabel _requestByImage, _assignedToImage, _requestByText, _assignedToText, _priority, _dueDate, _status;
        /// <summary>
        /// The model last assigned through DataContext; RowHeight measures this instance.
        /// </summary>
        private WorkOrderMaster _workOrderModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="EvteDex.WorkRequest.Forms.Work.ListRows.ServerWorkItemListRow"/> class.
        /// </summary>
        public ServerWorkItemListRow()
        {
        }

        /// <summary>
        /// Loads the view.
        /// </summary>
        public override void LoadView()
        {
            // The width of 240 is also used to measure the description in the DataContext setter
            // and in CalculateRowHeight, so all three must change together or the row height will
            // not match the layout.
            this._description = this.ControlFactory.CreateQuaralinLabelValue();
            this._description.Left = StyleManager.Instance.SizeCardMargin;
            this._description.HorizontalAlignment = HorizontalAlignment.Left;
            this._description.VerticalAlignment = VerticalAlignment.Top;
            this._description.Width = 240;
            this._description.MaxLines = 0;
            this._description.Right = 30;
            this._description.FontFamily = StyleManager.AppFontFamily.Regular;
            this._description.Font = StyleManager.AppFonts.Header;
            this._description.BindingProperty = "wom_c_description";
            this._description.ForegroundColorBindingProperty = "TintColor";
            this.AddChild(this._description);

            // Details use a width of 275, and the same width is repeated in the setter's
            // measurement and in CalculateRowHeight.
            this._details = this.ControlFactory.CreateQuaralinLabelValue();
            this._details.Left = StyleManager.Instance.SizeCardMargin;
            this._details.HorizontalAlignment = HorizontalAlignment.Left;
            this._details.VerticalAlignment = VerticalAlignment.Top;
            this._details.Width = 275;
            this._details.Right = StyleManager.Instance.SizeCardMargin;
            this._details.MaxLines = 0;
            this._details.Font = StyleManager.AppFonts.Base;
            this._details.BindingProperty = "TimeWorkedDisplay";
            this.AddChild(this._details);

            // Location is 180 wide so it can share a row with the 110-wide priority label on the
            // right.
            this._location = this.ControlFactory.CreateQuaralinLabelValue();
            this._location.Left = StyleManager.Instance.SizeCardMargin;
            this._location.Width = 180;
            this._location.MaxLines = 0;
            this._location.HorizontalAlignment = HorizontalAlignment.Left;
            this._location.Font = StyleManager.AppFonts.Base;
            this._location.Color = Color.ColorFromARGB(255, 113, 116, 126);
            this._location.BindingProperty = "LocationDescription";
            this.AddChild(this._location);

            // Icon-font label that draws the ticket glyph at the left margin, 18 units wide.
            this._requestByImage = this.ControlFactory.CreateQuaralinLabelValue();
            _requestByImage.FontFamily = StyleManager.AppFontFamily.Icon;
            _requestByImage.Font = StyleManager.AppFonts.Base;
            _requestByImage.Text = StyleManager.Instance.TicketIcon;
            this._requestByImage.Left = StyleManager.Instance.SizeCardMargin;
            this._requestByImage.Width = 18;
            this.AddChild(this._requestByImage);

            this._requestByText = this.ControlFactory.CreateQuaralinLabelValue();
            this._requestByText.Font = StyleManager.AppFonts.Base;
            // The text starts right after the icon; with a margin of 10 it would start at 10 + 18
            // = 28.
            this._requestByText.Left = this._requestByImage.Left + this._requestByImage.Width;
            this._requestByText.Width = 162;
            this.AddChild(this._requestByText);

            // Second icon and text pair, for the assignee, laid out the same way as the requester
            // pair.
            this._assignedToImage = this.ControlFactory.CreateQuaralinLabelValue();
            _assignedToImage.FontFamily = StyleManager.AppFontFamily.Icon;
            _assignedToImage.Font = StyleManager.AppFonts.Base;
            _assignedToImage.Text = StyleManager.Instance.WrenchIcon;
            this._assignedToImage.Left = StyleManager.Instance.SizeCardMargin;
            this._assignedToImage.Width = 18;
            this.AddChild(this._assignedToImage);

            this._assignedToText = this.ControlFactory.CreateQuaralinLabelValue();
            this._assignedToText.Font = StyleManager.AppFonts.Base;
            this._assignedToText.Left = this._assignedToImage.Left + this._assignedToImage.Width;
            this._assignedToText.Width = 162;
            this.AddChild(this._assignedToText);

            // Priority, due date and status are each right-aligned, 110 wide and pinned to the
            // right margin; the setter gives them their Top values.
            this._priority = this.ControlFactory.CreateQuaralinLabelValue();
            this._priority.Right = StyleManager.Instance.SizeCardMargin;
            this._priority.TextAlignment = TextAlignment.Right;
            this._priority.HorizontalAlignment = HorizontalAlignment.Right;
            this._priority.Width = 110;
            this._priority.Font = StyleManager.AppFonts.Base;
            this.AddChild(this._priority);

            this._dueDate = this.ControlFactory.CreateQuaralinLabelValue();
            this._dueDate.Right = StyleManager.Instance.SizeCardMargin;
            this._dueDate.TextAlignment = TextAlignment.Right;
            this._dueDate.HorizontalAlignment = HorizontalAlignment.Right;
            this._dueDate.Width = 110;
            this._dueDate.Font = StyleManager.AppFonts.Base;
            this.AddChild(this._dueDate);

            this._status = this.ControlFactory.CreateQuaralinLabelValue();
            this._status.Right = StyleManager.Instance.SizeCardMargin;
            this._status.TextAlignment = TextAlignment.Right;
            this._status.HorizontalAlignment = HorizontalAlignment.Right;
            this._status.Width = 110;
            this._status.Font = StyleManager.AppFonts.Base;
            this.AddChild(this._status);

            // The image keeps a fixed 22 by 22 size at Top 10, and the setter never moves it.
            this._woType = this.ControlFactory.CreateQuaralinImage();
            this._woType.Width = 22;
            this._woType.Height = 22;
            this._woType.Right = StyleManager.Instance.SizeCardMargin;
            this._woType.Top = 10;
            this._woType.ImageNameBindingProperty = "WorkTypeIcon";
            this._woType.HorizontalAlignment = HorizontalAlignment.Right;
            this.AddChild(this._woType);

            // Rectangle at the origin, 320 wide and 5 high, forming the card's top border.
            this._topBorder = this.ControlFactory.CreateQuaralinRectangle(0, 0, 320, 5);
            this.AddChild(this._topBorder);
        }

        public WorkOrderMaster DataContext
        {
            get
            {
                return _workOrderModel;
            }
            set
            {
                _workOrderModel = value;
                // Clean runs before any field is read, and CalculateRowHeight calls it too, so
                // both see the model in the same state.
                _workOrderModel.Clean();
                // For an empty result only the description is filled, in bold Base font and
                // centered, and the border turns white; the other labels are not assigned here, so
                // they keep any text set earlier.
                if (_workOrderModel.EmptyResult)
                {
                    _description.Text = _workOrderModel.wom_c_description.Trim();
                    _description.HorizontalAlignment = HorizontalAlignment.Left;
                    _description.TextAlignment = TextAlignment.Center;
                    _description.FontFamily = StyleManager.AppFontFamily.Bold;
                    _description.Font = StyleManager.AppFonts.Base;
                    _topBorder.BackgroundColor = "#FFFFFF".ToColor();
                }
                else
                {
                    // Each field is trimmed, and an empty value falls back to empty text;
                    // assignee, location and requester use other fallbacks, which
                    // CalculateRowHeight measures too.
                    _description.Text = string.IsNullOrEmpty(_workOrderModel.wom_c_description) ? string.Empty : _workOrderModel.wom_c_description.Trim();
                    _description.Color = _workOrderModel.TintColor.ToColor();

                    _details.Text = string.IsNullOrEmpty(_workOrderModel.wom_c_details) ? string.Empty : _workOrderModel.wom_c_details.Trim();

                    _assignedToText.Text = string.IsNullOrEmpty(_workOrderModel.cAssignedTo) ? LanguageResources.CommonUnassgined : _workOrderModel.cAssignedTo.Trim();

                    _priority.Text = string.IsNullOrEmpty(_workOrderModel.wom_c_priority) ? string.Empty : _workOrderModel.wom_c_priority.Trim();

                    _status.Text = string.IsNullOrEmpty(_workOrderModel.wom_c_wo_status) ? string.Empty : _workOrderModel.wom_c_wo_status.Trim();

                    this._location.Text = string.IsNullOrEmpty(_workOrderModel.lom_c_description) ? LanguageResources.LocationNonSpecified : _workOrderModel.lom_c_description.Trim();

                    this._requestByText.Text = string.IsNullOrEmpty(_workOrderModel.wom_c_requester_name) ? "-" : _workOrderModel.wom_c_requester_name.Trim();

                    // Due date text is the due-date label followed by either the parsed date or
                    // the "none" text.
                    DateTime dueDate;
                    if (string.IsNullOrEmpty(_workOrderModel.wom_d_date_due) == true)
                    {
                        this._dueDate.Text = string.Format("{0} {1}", LanguageResources.WorkOrderDueDate, LanguageResources.CommonNone);
                    }
                    else
                    {
                        // TryParse uses the current culture, and "d" formats the date with that
                        // culture's short date pattern; a value that does not parse shows "none"
                        // rather than throwing.
                        if (DateTime.TryParse(_workOrderModel.wom_d_date_due.Trim(), out dueDate) == true)
                        {
                            this._dueDate.Text = string.Format("{0} {1}", LanguageResources.WorkOrderDueDate, dueDate.ToString("d"));
                        }
                        else
                        {
                            this._dueDate.Text = string.Format("{0} {1}", LanguageResources.WorkOrderDueDate, LanguageResources.CommonNone);
                        }
                    }

                    this._woType.ImageName = _workOrderModel.WorkTypeIcon;
                    this._topBorder.BackgroundColor = _workOrderModel.TintColor.ToColor();
                    this._woType.ImageName = _workOrderModel.WorkTypeIcon;
                }

                // Heights are measured only after all texts are set, because CalculateHeight
                // depends on the text. Description starts at twice the card margin, and details
                // start 4 below it; with a margin of 10 and a description 40 high, details start
                // at 64.
                this._description.Height = _description.CalculateHeight(240);
                this._description.Top = StyleManager.Instance.SizeCardMargin * 2;

                this._details.Height = _details.CalculateHeight(275);
                this._details.Top = (this._description.Top + this._description.Height) + 4;

                // nextY is the running vertical cursor: 8 below the details, then each following
                // row is placed at it and advances it.
                var nextY = this._details.Top + this._details.Height + 8;

                this._location.Height = _location.CalculateHeight(180);
                this._location.Top = nextY;

                this._priority.Height = _priority.CalculateHeight(110);
                this._priority.Top = nextY;

                // The row advances by the location height, or by the priority height if the
                // location measured zero; a location 18 high moves the cursor down 22.
                nextY = nextY + (_location.Height > 0 ? _location.Height : _priority.Height) + 4;

                _requestByText.Height = _requestByText.CalculateHeight(162);
                _requestByText.Top = nextY;
                _requestByImage.Height = _requestByImage.CalculateHeight(18);
                // Centers the icon on its text: with text at Top 100 and height 16, and the icon
                // 20 high, the icon's Top is 100 - (20 - 16) / 2 = 98.
                _requestByImage.Top = _requestByText.Top - ((_requestByImage.Height - _requestByText.Height) / 2);

                this._dueDate.Height = _dueDate.CalculateHeight(110);
                this._dueDate.Top = nextY;

                // The due date shares the requester row, and the cursor moves down by the
                // requester height, or by the due-date height when that is zero, plus 4.
                nextY = nextY + (_requestByText.Height > 0 ? _requestByText.Height : _dueDate.Height) + 4;
                _assignedToText.Height = _assignedToText.CalculateHeight(162);
                _assignedToText.Top = nextY;
                _assignedToImage.Height = _assignedToImage.CalculateHeight(18);
                _assignedToImage.Top = _assignedToText.Top - ((_assignedToImage.Height - _assignedToText.Height) / 2);

                // Status shares the assignee row and is the last control placed.
                _status.Height = _status.CalculateHeight(110);
                _status.Top = nextY;
            }
        }

        public override double RowHeight
        {
            get
            {
                // Measures the current model; it is 0 before DataContext has been assigned,
                // because CalculateRowHeight returns 0 for null.
                return CalculateRowHeight(this._workOrderModel, 275);
            }
        }

        /// <summary>
        /// Calculates the height of the row based on the data passed in.
        /// </summary>
        /// <returns>The row height.</returns>
        /// <param name="model">Model.</param>
        /// <param name="cellWidth">Cell width.</param>
        public override double CalculateRowHeight(WorkOrderMaster model, double cellWidth)
        {
            // A null model has no content to measure, so the row takes no height.
            if (model == null)
            {
                return 0;
            }

            model.Clean();

            // Description and details add 0 when empty, while location, requester and assignee are
            // always measured, using the same fallback texts as the DataContext setter.
            double descriptionHeight = 0, detailsHeight = 0, locationHeight = 0, requestByHeight = 0, assignedToHeight = 0;

            if (!string.IsNullOrEmpty(model.wom_c_description))
            {
                // Each temporary label copies the font and width of the matching visible label, so
                // CalculateHeight gives the same wrapped height the setter will get.
                var lblDesc = this.ControlFactory.CreateQuaralinLabelValue();
                lblDesc.Text = model.wom_c_description.Trim();
                lblDesc.MaxLines = 0;
                lblDesc.Width = 240;
                lblDesc.Font = StyleManager.AppFonts.Header;
                descriptionHeight = lblDesc.CalculateHeight(240);
            }

            if (!string.IsNullOrEmpty(model.wom_c_details))
            {
                var lblDetails = this.ControlFactory.CreateQuaralinLabelValue();
                lblDetails.Text = model.wom_c_details.Trim();
                lblDetails.MaxLines = 0;
                lblDetails.Width = 275;
                lblDetails.Font = StyleManager.AppFonts.Base;
                detailsHeight = lblDetails.CalculateHeight(275);
            }

            // An empty location is measured with the not-specified text, since that is what the
            // setter displays.
            if (string.IsNullOrEmpty(model.lom_c_description))
            {
                var lblLocation = this.ControlFactory.CreateQuaralinLabelValue();
                lblLocation.Text = LanguageResources.LocationNonSpecified;
                lblLocation.Width = 180;
                lblLocation.Font = StyleManager.AppFonts.Base;
                locationHeight = lblLocation.CalculateHeight(180);
            }
            else
            {
                var lblLocation = this.ControlFactory.CreateQuaralinLabelValue();
                lblLocation.Text = model.lom_c_description.Trim();
                lblLocation.Width = 180;
                lblLocation.Font = StyleManager.AppFonts.Base;
                locationHeight = lblLocation.CalculateHeight(180);
            }

            // An empty requester is measured as "-", matching the setter.
            if (string.IsNullOrEmpty(model.wom_c_requester_name))
            {
                var lblRequestedBy = this.ControlFactory.CreateQuaralinLabelValue();
                lblRequestedBy.Text = "-";
                lblRequestedBy.Width = 162;
                lblRequestedBy.Font = StyleManager.AppFonts.Base;
                requestByHeight = lblRequestedBy.CalculateHeight(162);
            }
            else
            {
                var lblRequestedBy = this.ControlFactory.CreateQuaralinLabelValue();
                lblRequestedBy.Text = model.wom_c_requester_name.Trim();
                lblRequestedBy.Width = 162;
                lblRequestedBy.Font = StyleManager.AppFonts.Base;
                requestByHeight = lblRequestedBy.CalculateHeight(162);
            }

            // An empty assignee is measured with the unassigned text, matching the setter.
            if (string.IsNullOrEmpty(model.cAssignedTo))
            {
                var lblAssignedTo = this.ControlFactory.CreateQuaralinLabelValue();
                lblAssignedTo.Text = LanguageResources.CommonUnassgined;
                lblAssignedTo.Width = 162;
                lblAssignedTo.Font = StyleManager.AppFonts.Base;
                assignedToHeight = assignedToHeight = lblAssignedTo.CalculateHeight(162);
            }
            else
            {
                var lblAssignedTo = this.ControlFactory.CreateQuaralinLabelValue();
                lblAssignedTo.Text = model.cAssignedTo.Trim();
                lblAssignedTo.Width = 162;
                lblAssignedTo.Font = StyleManager.AppFonts.Base;
                assignedToHeight = lblAssignedTo.CalculateHeight(162);
            }            
            // Adds the five measured heights, four card margins and 20. The 20 equals the setter's
            // gaps of 4 + 8 + 4 + 4, and the margins cover twice the top offset. The right-column
            // labels are not counted. With a margin of 10 and heights 40, 32, 18, 16 and 16 the
            // result is 122 + 40 + 20 = 182.
            return descriptionHeight + detailsHeight + locationHeight + requestByHeight + assignedToHeight + (StyleManager.Instance.SizeCardMargin * 4) + 20;
        }

        #region IQuaralinListRow implementation

        /// <summary>
        /// Explicit IQuaralinListRow members; each forwards to the matching member of this class or
        /// the base row and adds no behaviour.
        /// </summary>
        IQuaralinListRowBinder<WorkOrderMaster> IQuaralinListRow<WorkOrderMaster>.Binder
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

        /// <summary>
        /// Background color is passed straight to the base row.
        /// </summary>
        void IQuaralinListRow<WorkOrderMaster>.SetBackground(Color color)
        {
            base.SetBackground(color);
        }

        /// <summary>
        /// Show-nav-image, border color and border thickness are read from and written to the base
        /// row unchanged.
        /// </summary>
        bool IQuaralinListRow<WorkOrderMaster>.ShowNavImage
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

        Color IQuaralinListRow<WorkOrderMaster>.BorderColor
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

        double? IQuaralinListRow<WorkOrderMaster>.BorderThickness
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
