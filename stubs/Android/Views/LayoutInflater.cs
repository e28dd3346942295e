// Stand-in for Android.Views.LayoutInflater (Mono.Android): builds the view of a layout resource. The project's layout
// files are not in the tree; the one layout it inflates, QuaralinTextView, is a text entry (every caller casts it to
// EditText), so it is built as an EditText. A layout is found by the name its id has in the Resource classes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.StandIn;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        #region Fields

        static readonly Dictionary<string, Func<Context, View>> _layouts = new Dictionary<string, Func<Context, View>>
        {
            { "QuaralinTextView", context => new EditText(context) }
        };

        readonly Context _context;

        #endregion

        #region Constructors

        internal LayoutInflater(Context context)
        {
            _context = context;
        }

        #endregion

        #region Inflate

        /// <summary>The layout's view; added to <paramref name="root"/> (and root returned) when a root is given.</summary>
        public View Inflate(int resource, ViewGroup root)
        {
            Func<Context, View> build;
            var name = ResourceNames.Find(resource, "Layout");
            if (name == null || !_layouts.TryGetValue(name, out build))
            {
                throw new InvalidOperationException("Resource ID #0x" + resource.ToString("x") + " is no layout the device knows");
            }
            var view = build(_context);
            if (root == null)
            {
                return view;
            }
            root.AddView(view);
            return root;
        }

        #endregion
    }
}
