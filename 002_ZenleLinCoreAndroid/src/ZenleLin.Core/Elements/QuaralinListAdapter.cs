/*
 * Feeds an Android list from either a flat ObservableCollection of models or a list of captioned
 * sections, and builds a fresh view for every position it is asked for. Setting one source
 * switches the adapter into that mode. In sectioned mode each section takes one header position
 * followed by its items, so Count, GetRowAtIndex, IsEnabled and GetView all walk the sections with
 * the same running offset. Item views come from a new R per cell: it is bound to the model at that
 * position, its container forwards image, button and toggle events to this adapter's events, and
 * it is marked as top or bottom for border drawing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using ZenleLin.Core.Rows;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Android.Controls;
using Android.App;
using System.Collections.ObjectModel;
using ZenleLin.Models;

namespace ZenleLin.Core.Android.Elements {
	/// <summary>
	/// T is the row model and R the row class; R needs a parameterless constructor because
	/// GetView_Cell creates a new one for each view request.
	/// </summary>
	public class QuaralinListAdapter<T, R> : BaseAdapter
		where T : class, IQuaralinModelBase, new()
		where R : class, IQuaralinListRow <T>, new() {
		private bool _usingSections;
		private Activity context;
		private int _count;
		private ObservableCollection<T> _items;
		private List<SegmentedList<T>> _sections;

		private enum ElementTypes {
			/// <summary>
			/// Placement of a cell in its group; GetView_Cell maps Top and SingleCell to
			/// IsTopElement, and Bottom and SingleCell to IsBottomElement.
			/// </summary>
			Top,
			Middle,
			Bottom,
			SingleCell
		}

		public event EventHandler ImageClicked;
		public event EventHandler<bool> ToggleChanged;
		public event EventHandler ButtonClicked;

		public ObservableCollection<T> ItemsSource {
			get {
				return _items;
			}
			set {
				// Switching to the flat list leaves _count untouched; Count reads _items directly
				// in this mode.
				_items = value;
				_usingSections = false;
			}
		}

		public List<SegmentedList<T>> SectionedItemsSource {
			get {
				return _sections;
			}
			set {
				_sections = value;
				_usingSections = true;

				// The cached total counts one header per section: sections of 2 and 3 items give
				// (2+1)+(3+1) = 7 positions.
				_count = 0;
				foreach (SegmentedList<T> s in _sections) {
					_count += s.Items.Count + 1;
				}
			}
		}

		public QuaralinListAdapter(Activity context) : base () {
			_items = new ObservableCollection<T>();
			_sections = new List<SegmentedList<T>>();
			this.context = context;
		}

		public override int Count {
			get {
				if (_usingSections) {
					return _count;
				} else {
					return _items.Count();
				}
			}
		}

		public T GetRowAtIndex(int position) {
			int runningPosition = 0;
			if (_usingSections) {
				// A section spans from runningPosition (its header, which yields null) through
				// runningPosition + Items.Count. With sections of 2 and 3 items, position 5 passes
				// the first section (running becomes 3) and lands in the second with pos = 2, so
				// Items[1] is returned.
				if (position < this.Count) {
					foreach (SegmentedList<T> s in _sections) {
						if (position == runningPosition) {
							return null;
						}
						if (position <= runningPosition + s.Items.Count) {
							int pos = Math.Abs(runningPosition - position);
							return s.Items.ToList()[pos - 1];
						}
						runningPosition += s.Items.Count + 1;
					}
				}
			} else {
				// Positions at or past the end fall through to null.
				if (position < this._items.Count) {
					return this._items[position];
				}
			}
			return null;
		}

		public override bool IsEnabled(int position) {
			// Only section headers are disabled, so the list does not treat them as clickable or
			// selectable; a flat list enables every position.
			if (!_usingSections) {
				return true;
			}
			int runningPosition = 0;
			foreach (SegmentedList<T> s in _sections) {
				if (position == runningPosition) {
					return false;
				}
				runningPosition += s.Items.Count + 1;
			}
			return true;
		}

		public override Java.Lang.Object GetItem(int position) {
			return null;
		}

		public override long GetItemId(int position) {
			return 1000;
		}
		// The derived class overrides the BaseAdapter.GetView method.
		public override  global::Android.Views.View GetView (int position, global::Android.Views.View convertView, ViewGroup parent)
		{
			// convertView is not reused; every call builds new views.
			int runningPosition = 0;
			if (_usingSections) {
				foreach (SegmentedList<T> s in _sections) {
					// Header position: a vertical container holds a thin top border strip, whose
					// height and top margin are both the card margin, above a colored row with the
					// left and right captions.
					if (position == runningPosition) {
						QuaralinLinearLayout container = new QuaralinLinearLayout(global::Android.App.Application.Context);
						container.Orientation = Orientation.Vertical;
						container.LayoutParameters = new global::Android.Widget.AbsListView.LayoutParams(-1, -1);

						LinearLayout topBorder = new LinearLayout(global::Android.App.Application.Context);
						topBorder.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, StyleManager.Instance.SizeCardMargin.Scaled()) { TopMargin = StyleManager.Instance.SizeCardMargin.Scaled() };
						topBorder.Background = global::Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.FullListTopBorder);
						container.AddView(topBorder);

						LinearLayout layout = new LinearLayout(global::Android.App.Application.Context);
						layout.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
						layout.SetBackgroundColor(StyleManager.Instance.ColorSectionBackground.ToAndroid());

						TextView captionLeft = new TextView(global::Android.App.Application.Context);
						// Width 0 with weight 0.5 splits the row evenly between the two captions.
						captionLeft.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 0.5f) { LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(), RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(), BottomMargin = 2.Scaled() };
						captionLeft.Text = s.Caption;
						captionLeft.SetTextColor(StyleManager.Instance.ColorSectionHeader.ToAndroid());
						captionLeft.SetTextSize(ComplexUnitType.Sp, StyleManager.Instance.FontSizeSectionTitle.FontSize());

						TextView captionRight = new TextView(global::Android.App.Application.Context);
						captionRight.Gravity = GravityFlags.Right;
						captionRight.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 0.5f) { LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(), RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(), BottomMargin = 2.Scaled() };
						captionRight.Text = s.CaptionRight;
						captionRight.SetTextColor(StyleManager.Instance.ColorSectionHeader.ToAndroid());
						captionRight.SetTextSize(ComplexUnitType.Sp, StyleManager.Instance.FontSizeSectionTitle.FontSize());

						layout.AddView(captionLeft);
						layout.AddView(captionRight);

						container.AddView(layout);

						return container;
					}
					// In sectioned mode item cells are Middle except the last in the section,
					// which is Bottom; Top and SingleCell are never chosen here.
					if (position <= runningPosition + s.Items.Count) {
						if (position < runningPosition + s.Items.Count) {
							return GetView_Cell(position, ElementTypes.Middle);
						} else {
							return GetView_Cell(position, ElementTypes.Bottom);
						}
					}
					runningPosition += s.Items.Count + 1;

				}
			} else {
				// A one-item list gets SingleCell so that its cell is both top and bottom. This
				// check must come before the position 0 test, or that item would become Top.
				// Otherwise the first cell is Top, the last is Bottom and the rest are Middle.
				if (position == 0 && this._items.Count == 1) {
					return GetView_Cell(position, ElementTypes.SingleCell);
				}

				if (position == 0) {
					return GetView_Cell(position, ElementTypes.Top);
				}

				if (position == this._items.Count - 1) {
					return GetView_Cell(position, ElementTypes.Bottom);
				}
				return GetView_Cell(position, ElementTypes.Middle);
			}
			// Reached only when a sectioned position lies beyond the last section.
			return null;
		}

		private View GetView_Cell(int position, ElementTypes elementType) {
			try {
				// The row is cast to QuaralinListRow<T> to reach its content container; if R is
				// not that type, the resulting exception is caught below and the cell is null.
				R newRow = new R();

				ZenleLin.Core.Controls.QuaralinListRow<T> quaralinListRow = newRow as ZenleLin.Core.Controls.QuaralinListRow<T>;
				QuaralinContentContainer contentContainer = (newRow as ZenleLin.Core.Controls.QuaralinListRow<T>).ContentContainer as QuaralinContentContainer;
				// Tag holds the model before LoadView runs and is assigned again after layout
				// setup.
				contentContainer.Tag = GetRowAtIndex(position);
				quaralinListRow.LoadView();
				newRow.DataContext = GetRowAtIndex(position);
				
				IQuaralinListRow<T> row = newRow as IQuaralinListRow<T>;

				// Only the handlers subscribed to the adapter's events at this moment are copied
				// onto the new container; handlers added later do not reach cells already built.
				contentContainer.ImageClicked += ImageClicked;
				contentContainer.ButtonClicked += ButtonClicked;
				contentContainer.ToggleChanged += ToggleChanged;
				contentContainer.IsTopElement = (elementType == ElementTypes.Top || elementType == ElementTypes.SingleCell);
				contentContainer.IsBottomElement = (elementType == ElementTypes.Bottom || elementType == ElementTypes.SingleCell);

				// Border overrides apply only when the row defines them; Convert.ToInt32 rounds
				// BorderThickness to an int.
				if (newRow.BorderColor != null)
					contentContainer.BorderColor = newRow.BorderColor;
				if (newRow.BorderThickness.HasValue)
					contentContainer.BorderThickness = Convert.ToInt32(newRow.BorderThickness.Value);

				// -1 and -2 are MatchParent width and WrapContent height.
				contentContainer.LayoutParameters = new global::Android.Widget.AbsListView.LayoutParams(-1, -2);
				contentContainer.Tag = GetRowAtIndex(position);
				// The height comes from the row's own calculation for this model and is scaled
				// before it is applied.
				contentContainer.SetRowHeight(newRow.CalculateRowHeight(GetRowAtIndex(position), 480).Scaled());

				return (newRow as ZenleLin.Core.Controls.QuaralinListRow<T>).ContentContainer as View;
			} catch (Exception) {
				return null;
			}
		}
	}
}
