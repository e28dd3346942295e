/*
 * A scroll view that stacks sections vertically inside one inner LinearLayout and can switch its
 * own scrolling off. Sections passed to Add go both into the layout and into the list that
 * enumeration walks. Sections passed to AddBottomSection are only stored in a separate list and
 * never added to the layout here. Views given to InsertView enter the layout but neither list.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.Elements;

using Android.App;
using System.Collections;

namespace ZenleLin.Core.Android.Elements
{
	public class RootElement : ScrollView, IEnumerable<IQuaralinSection>, IQuaralinRootElement
	{
		/// <summary>
		/// A ScrollView hosts a single child, so every section view is placed in this container
		/// rather than in the scroll view itself.
		/// </summary>
		private LinearLayout _rootContainer;
		private List<IQuaralinSection> _bottomSections = new List<IQuaralinSection>();
		private bool enableScrolling = true;
		public List<IQuaralinSection> _sections = new List<IQuaralinSection>();

		public RootElement () : base (global::Android.App.Application.Context)
		{
			_rootContainer = new LinearLayout (Application.Context);
			_rootContainer.Orientation = global::Android.Widget.Orientation.Vertical;
			_rootContainer.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

			// Only this code-built constructor sets the scroll view's own layout parameters. The
			// other constructor leaves them to what the base receives from attrs.
			this.LayoutParameters = new FrameLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			this.AddView (_rootContainer);
		}

		public RootElement (Context ctx, IAttributeSet attrs) : base (ctx, attrs)
		{
			_rootContainer = new LinearLayout (ctx);
			_rootContainer.Orientation = global::Android.Widget.Orientation.Vertical;
			_rootContainer.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

			this.AddView (_rootContainer);
		}

		public void InsertView(View view, int idx)
		{
			// idx is a position among all of the container's children, including inserted views,
			// not an index into _sections.
			_rootContainer.AddView(view, idx);
		}

		public bool isEnableScrolling 
		{ 
			get {
				return enableScrolling;
			}
			set {
				enableScrolling = value;
			}
		}

		public void Add(IQuaralinSection section)
        {
            _sections.Add(section);

			// Each section is added to the layout as a View, so sections passed here need to be
			// Android views as well.
			_rootContainer.AddView ((section as View));
        }

		public IEnumerator<IQuaralinSection> GetEnumerator()
		{
			return _sections.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// When scrolling is off, both touch overrides return false. The scroll view then neither
		/// scrolls nor intercepts, and touches still reach the child views.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			if (isEnableScrolling) {
				return base.OnTouchEvent(e);
			}
			else {
				return false;
			}
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			if (isEnableScrolling) {
				return base.OnInterceptTouchEvent(ev);
			}
			else {
				return false;
			}
		}

		public void AddBottomSection(IQuaralinSection section)
		{
            _bottomSections.Add(section);
		}

		public List<IQuaralinSection> BottomSections
		{
			get { return _bottomSections; }
		}
	}
}
