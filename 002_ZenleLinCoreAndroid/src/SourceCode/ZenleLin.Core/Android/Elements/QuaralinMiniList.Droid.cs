/*
 * Builds a vertical stack of rows, one per item, for a short list that does not scroll. Assigning
 * DataSource clears any existing rows and has GetView_Cell create a row of type R for each item,
 * bind it to that item and wire its container's click, image, button and toggle events. Each event
 * handler forwards to the matching MvxCommand property, but only when that command is set and
 * CanExecute returns true. Depending on the event, the handler passes either the item itself or a
 * ClickInfo/ToggleInfo built from the sending control's Tag and ItemData.
 */
using System;
using System.Collections.ObjectModel;
using Android.App;
using Android.Widget;
using Android.Views;
using System.Linq.Expressions;
using ZenleLin.Models;
using Android.OS;
using Android.Graphics;
using ZenleLin.Core.Controls;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.DeviceServices;
using MvvmCross.Binding.BindingContext;
using ZenleLin.Core.Android.Controls;
using SQLite.Net.Interop;
using SQLite.Net.Async;
using SQLite.Net;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Rows;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements
{
	/// <summary>
	/// T is the model shown in each row and R is the row type; R must derive from
	/// QuaralinListRow&lt;T&gt;, because GetView_Cell casts to it.
	/// </summary>
	public class QuaralinMiniList<T, R> : QuaralinElement, IQuaralinMiniList<T>
		where T : class, IQuaralinModelBase, new()
		where R : class, IQuaralinListRow<T>, new()
	{
		ObservableCollection<T> _dataSource;
		public QuaralinMiniList()
			: base(Application.Context)
		{
			this.Orientation = Orientation.Vertical;
			this.Background = null;
		}

		public MvxCommand<ClickInfo<T>> ImageClickedCommand { get; set; }

		public MvxCommand<ClickInfo<T>> ButtonClickedCommand { get; set; }

		public MvxCommand<ToggleInfo<T>> ItemToggledCommand { get; set; }

		public event EventHandler<T> ItemSelected;

		public MvxCommand<T> ItemSelectedCommand { get; set; }

		public ObservableCollection<T> DataSource
		{
			// Rows are rebuilt only when a collection is assigned; no CollectionChanged handler is
			// attached, so later changes inside the same collection do not update the rows.
			set
			{
				_dataSource = value;

				if (_dataSource != null)
				{
					if (this.ChildCount > 0)
						this.RemoveAllViews();

					// The first item gets Top, the last of two or more items gets Bottom, and the
					// rest get Middle; for example, three items give Top, Middle, Bottom.
					for (int i = 0; i < _dataSource.Count; i++)
					{
						if (i == 0)
							this.AddView(GetView_Cell(ElementTypes.Top, _dataSource[i]));
						else if (i == _dataSource.Count - 1)
							this.AddView(GetView_Cell(ElementTypes.Bottom, _dataSource[i]));
						else if (_dataSource.Count == 1)
							this.AddView(GetView_Cell(ElementTypes.SingleCell, _dataSource[i]));
						else
							this.AddView(GetView_Cell(ElementTypes.Middle, _dataSource[i]));
					}
				}
			}

			get
			{
				return _dataSource;
			}
		}

		global::Android.Views.View GetView_Cell(ElementTypes elementType, T item)
		{
			try
			{
				// A new row is created for each item, and its ContentContainer is the view that is
				// returned and added to this layout.
				var row = new R();
				var c = row as QuaralinListRow<T>;
				var v = (row as QuaralinListRow<T>).ContentContainer as QuaralinContentContainer;

				// The item is kept in Tag so that container_Click can hand it to
				// ItemSelectedCommand.
				v.Tag = item;
				v.Clickable = true;
				v.IsFromMiniList = true;
				v.Click += container_Click;
				v.ImageClicked += Container_ImageClicked;
				v.ButtonClicked += Container_ButtonClicked;
				v.ToggleChanged += Container_ToggleChanged;

				// -1 and -2 are the Android MatchParent and WrapContent values, giving full width
				// and content height.
				v.LayoutParameters = new global::Android.Widget.AbsListView.LayoutParams(-1, -2);

				v.ImageClicked += container_ImageClicked;

				// The row height is computed for a width of 320 and then scaled.
				v.SetRowHeight(row.CalculateRowHeight(item, 320).Scaled());

				c.LoadView();

				row.DataContext = item;

				return (row as QuaralinListRow<T>).ContentContainer as global::Android.Views.View;
			}
			catch (Exception)
			{
				// Any failure while building a row returns null instead of throwing.
				return null;
			}
		}

		private void Container_ToggleChanged(object sender, bool e)
		{
			if (ItemToggledCommand != null && ItemToggledCommand.CanExecute())
			{
				var c = sender as QuaralinToggle;

				// The toggle's own Tag and ItemData identify the control and the item, and e
				// carries the new on/off state.
				ItemToggledCommand.Execute(new ToggleInfo<T>() { Tag = c.Tag, SelectedItem = c.ItemData as T, ToggleState = e });
			}
		}

		private void Container_ButtonClicked(object sender, EventArgs e)
		{
			if (ButtonClickedCommand != null && ButtonClickedCommand.CanExecute())
			{
				var c = sender as QuaralinButton;

				ButtonClickedCommand.Execute(new ClickInfo<T>() { Tag = c.Tag, SelectedItem = c.ItemData as T });
			}
		}

		private void Container_ImageClicked(object sender, EventArgs e)
		{
			if (ImageClickedCommand != null && ImageClickedCommand.CanExecute())
			{
				var c = sender as QuaralinImage;

				ImageClickedCommand.Execute(new ClickInfo<T>() { Tag = c.Tag, SelectedItem = c.ItemData as T });
			}
		}

		void container_Click(object sender, System.EventArgs e)
		{
			var c = sender as QuaralinContentContainer;
			// The Tag was set to the row's item in GetView_Cell.
			var o = c.Tag;

			if (ItemSelectedCommand != null && ItemSelectedCommand.CanExecute())
			{
				ItemSelectedCommand.Execute(o);
			}
		}

		void container_ImageClicked(object sender, EventArgs e)
		{
		}

		public IDbResultSet DbDataSource { get; set; }

		public string CaptionProperty { get; set; }

		enum ElementTypes
		{
			Top,
			Middle,
			Bottom,
			SingleCell,
		}
	}
}
