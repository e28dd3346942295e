/*
 * Builds one launcher tile: a vertical 68 by 72 cell on the launcher background drawable, with an
 * image above a centered white label, both taken from a LauncherItem. The item is kept so click
 * handlers can read it back through the LauncherItem property.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Models;
using Android.Graphics;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platform;
using ZenleLin.Core.Android.AppServices;

namespace ZenleLin.Core.Android.Controls
{
	public class QuaralinLauncherItem :  LinearLayout
	{
	    private ImageView _image;
        private TextView _label;
		private LauncherItem _item;

		public QuaralinLauncherItem(Context ctx, LauncherItem item) : base(ctx)
		{
			_item = item; 
			 
			// AbsListView parameters are used because the tile becomes a GridView cell in the
			// launcher panel.
			LayoutParameters = new AbsListView.LayoutParams(68.Scaled(), 72.Scaled());

			Orientation = Orientation.Vertical;

		    _image = new ImageView(ctx);
            _image.LayoutParameters = new LayoutParams(68.Scaled(), 50.Scaled());
            _image.SetScaleType(ImageView.ScaleType.CenterCrop);

		    // The resource id is looked up from the item's image name. When it is 0 or less, the
		    // image view is left without a drawable.
		    int imageRes = Mvx.Resolve<IResourceLookup>().GetImageResourceId(item.ImageName);
		    if (imageRes>0)
		    {
		        _image.SetImageResource(imageRes);
		    }

            _label = new TextView(ctx);
            _label.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, 24.Scaled());
            _label.Gravity = GravityFlags.Center;
            _label.SetTextColor(global::Android.Graphics.Color.White);
            _label.Text = item.MenuName;
			
			SetBackgroundResource(Resource.Drawable.LauncherMenuBackground);
		    AddView(_image);
		    AddView(_label);
			// Clickable so the adapter's Click handler receives taps on the tile.
			Clickable = true;
		}

	    public LauncherItem LauncherItem
	    {
	        get { return _item; }
	    }
	}
}
