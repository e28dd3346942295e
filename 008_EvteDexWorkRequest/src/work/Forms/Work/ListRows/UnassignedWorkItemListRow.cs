/*
 * Shows one work order as a list row: a title, a location, optional details, time worked, a type
 * icon and a thin colored strip along the top. LoadView creates and places the controls, and
 * setting DataContext then copies the model's values into them. The same setter picks a compact 64
 * or a full 80 height depending on whether the details text is empty. CalculateRowHeight applies
 * that same rule to a model without touching the controls. LoadView has to run before DataContext
 * is set, because the setter uses the controls it creates.
 */
using ZenleLin.Core;
using ZenleLin.Core.Rows;
using ZenleLin.Core.Controls;
using ZenleLin.Core.AppServices;
using ZenleLin.Models.Work;

namespace EvteDex.WorkRequest.Forms.Work.ListRows
{
    /// <summary>
    /// Unassigned work item list row.
    /// </summary>
    public class UnassignedWorkItemListRow : QuaralinListRow<WorkOrderMaster>, IQuaralinListRow<WorkOrderMaster>
    {
		private IQuaralinLabel _description, _location, _details, _timeSpent;
		private IQuaralinImage _woType;
		private IQuaralinRectangle _topBorder;
		private WorkOrderMaster _workOrderModel;
		/// <summary>
		/// Starts at 80, the height used when details are shown, and is what RowHeight reports
		/// until a DataContext is set.
		/// </summary>
		private double _rowHeight = 80;

		/// <summary>
		/// Initializes a new instance of the <see cref="EvteDex.WorkRequest.Forms.Work.ListRows.UnassignedWorkItemListRow"/> class.
		/// </summary>
		public UnassignedWorkItemListRow()
		{
		}

		/// <summary>
		/// Loads the view.
		/// </summary>
		public override void LoadView()
		{
            // The labels stack downward from the top: description at 0, location at 18, details at
            // 36 and time spent at 56, which moves up to 38 when details are hidden.
            this._description = this.ControlFactory.CreateQuaralinLabelValue();
            this._description.Left = 7;
            this._description.Height = 30;
            this._description.Top = 0;
            this._description.Width = 240;
            this._description.HorizontalAlignment = HorizontalAlignment.Left;
            // Right = 30 keeps the title clear of the 22-wide icon, which sits 7 in from the right
            // edge and so reaches 29.
            this._description.Right = 30;
            this._description.FontFamily = StyleManager.AppFontFamily.Regular;
            this._description.Font = StyleManager.AppFonts.Header;
            // These binding names match the model properties that the DataContext setter also
            // copies in directly.
            this._description.BindingProperty = "wom_c_description";
            this._description.ForegroundColorBindingProperty = "TintColor";
            this.AddChild(this._description);

            this._location = this.ControlFactory.CreateQuaralinLabelValue();
            this._location.Left = 7;
            this._location.Width = 240;
            this._location.Height = 30;
            this._location.Top = 18;
            this._location.HorizontalAlignment = HorizontalAlignment.Left;
            this._location.Font = StyleManager.AppFonts.Small;
            this._location.Color = Color.ColorFromARGB(255, 113, 116, 126);
            this._location.FontFamily = StyleManager.AppFontFamily.Light;
            this._location.BindingProperty = "LocationDescription";
            this.AddChild(this._location);

            this._details = this.ControlFactory.CreateQuaralinLabelValue();
            this._details.Left = 7;
            this._details.HorizontalAlignment = HorizontalAlignment.Center;
            this._details.Height = 30;
            this._details.Top = 36;
            this._details.Font = StyleManager.AppFonts.Header;
            this._details.BindingProperty = "wom_c_details";
            this.AddChild(this._details);

            this._timeSpent = this.ControlFactory.CreateQuaralinLabelValue();
            this._timeSpent.Left = 7;
            this._timeSpent.Width = 200;
            this._timeSpent.Height = 24;
            this._timeSpent.Top = 56;
            this._timeSpent.FontFamily = StyleManager.AppFontFamily.Regular;
            this._timeSpent.Font = StyleManager.AppFonts.Header;
            this._timeSpent.BindingProperty = "TimeWorkedDisplay";
            this.AddChild(this._timeSpent);

            this._woType = this.ControlFactory.CreateQuaralinImage();
            this._woType.Width = 22;
            this._woType.Height = 22;
            this._woType.Right = 7;
            this._woType.Top = 10;
            this._woType.ImageNameBindingProperty = "WorkTypeIcon";
            this._woType.HorizontalAlignment = HorizontalAlignment.Right;
            this.AddChild(this._woType);

            // The strip is 320 wide and 5 high at the row's origin, and the DataContext setter
            // colors it with the model's tint.
            this._topBorder = this.ControlFactory.CreateQuaralinRectangle(0, 0, 320, 5);
            this.AddChild(this._topBorder);
		}

		public WorkOrderMaster DataContext
		{
			get
			{
				return this._workOrderModel;
			}
			set
			{
				// A null value, or a call made before LoadView, fails on the first dereference
				// below.
				this._workOrderModel = value;
                this._description.Text = this._workOrderModel.wom_c_description;
                this._description.Color = this._workOrderModel.TintColor.ToColor();
                this._details.Text = this._workOrderModel.wom_c_details;
                this._location.Text = this._workOrderModel.LocationDescription;
                this._timeSpent.Text = this._workOrderModel.TimeWorkedDisplay;
                this._woType.ImageName = this._workOrderModel.WorkTypeIcon;
				this._topBorder.BackgroundColor = this._workOrderModel.TintColor.ToColor();

				// For example, with empty or null details the row shrinks to 64, time spent moves
				// up to 38 and the details label is hidden. Otherwise the row is 80, time spent
				// sits at 56 and details are shown. The else branch sets every one of these values
				// again, so a row that was compacted gets its full layout back.
				if (string.IsNullOrEmpty(this._workOrderModel.wom_c_details))
				{
					this._rowHeight = 64;
					this._timeSpent.Top = 38;
					this._details.IsVisible = false;
				}
				else
				{
					this._rowHeight = 80;
					this._timeSpent.Top = 56;
					this._details.IsVisible = true;
				}

				this._woType.ImageName = _workOrderModel.WorkTypeIcon;
			}
		}

		/// <summary>
		/// Returns the height chosen by the most recent DataContext set, or 80 if none has been set
		/// yet.
		/// </summary>
		public override double RowHeight
		{
			get
			{
				return this._rowHeight;
			}
		}

		/// <summary>
		/// Uses the same empty-details test as the DataContext setter, so the two heights match
		/// only while both rules stay the same. The result depends on nothing but the details text.
		/// </summary>
		public override double CalculateRowHeight(WorkOrderMaster model, double cellWidth)
		{
			if (string.IsNullOrEmpty(model.wom_c_details))
			{
				return 64;
			}

			return 80;
		}

		#region IQuaralinListRow implementation

		/// <summary>
		/// These explicit interface members forward directly to the base row's own members.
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

		void IQuaralinListRow<WorkOrderMaster>.SetBackground(Color color)
		{
			base.SetBackground(color);
		}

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
