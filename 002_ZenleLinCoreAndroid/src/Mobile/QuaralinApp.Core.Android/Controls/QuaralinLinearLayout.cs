/*
 * LinearLayout carrying an AddSeperator flag that starts as true; nothing here reads the flag.
 */
using Android.Content;
using Android.Widget;

using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Android.Controls
{
	public class QuaralinLinearLayout : LinearLayout
	{
		public QuaralinLinearLayout(Context ctx) : base(ctx)
		{
            AddSeperator = true;
		}
        public bool AddSeperator { set; get; }
	}
}
