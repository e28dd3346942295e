/*
 * Spinner that reports no selection until a position is chosen through SetSelection, then passes
 * item-selection events on as NullableSpinnerChanged. While nullState is true, Android's own
 * ItemSelected events are dropped, including the one it raises when it first lays out position 0.
 */
using System;

using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace ZenleLin.Core.Android.Controls
{
    public class NullableSpinner : Spinner
    {

        /// <summary>
        /// True until SetSelection is called with a non-negative position. While it is true,
        /// Spinner_ItemSelected raises nothing.
        /// </summary>
        public Boolean nullState = true;

        public NullableSpinner(Context context) : base(context) 
        {
            init();
        }

        public NullableSpinner(Context context, IAttributeSet attrs) : base(context, attrs) 
        {
            init();
        }

        public NullableSpinner(Context context, SpinnerMode mode) : base(context, mode) 
        {
            init();
        }

        public NullableSpinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) 
        {
            init();
        }

		public event EventHandler<AdapterView.ItemSelectedEventArgs> NullableSpinnerChanged;

        private void init() 
        {
            LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            ItemSelected += Spinner_ItemSelected;

        }

        /// <summary>
        /// The setter also gives the adapter a reference back to this spinner through
        /// parentSpinner.
        /// </summary>
        public NullableSpinnerAdapter NullableSpinnerAdapter 
        {
            get { return this.Adapter as NullableSpinnerAdapter; }
            set 
            {
                Adapter = value;
                (this.Adapter as NullableSpinnerAdapter).parentSpinner = this;
            }
        }

        // Spinner Override Methods
        public override void SetSelection(int position) 
        {
            // Negative positions are ignored, so nullState and the current selection stay as they
            // were.
            if (position >= 0)
            {
                // Android fires ItemSelected only when the position changes. Choosing the position
                // already shown, such as 0 on a fresh spinner, would therefore notify no one, so
                // the event is raised by hand below with a null view.
                var unchanged = nullState && position == SelectedItemPosition;
                nullState = false;
                base.SetSelection(position);
                if (unchanged)
                    Spinner_ItemSelected(this, new AdapterView.ItemSelectedEventArgs(this, null, position, position));
            }
        }

        void Spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!nullState)
                if (NullableSpinnerChanged != null)
                    NullableSpinnerChanged(this, e);
        }
    }

}
