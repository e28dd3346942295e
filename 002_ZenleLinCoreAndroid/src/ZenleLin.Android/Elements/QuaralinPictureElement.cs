/*
 * Builds a vertical Android layout that shows a bold caption above a fixed-size image, and draws a
 * picture model into that image whenever Photo is assigned. The caption takes its colour and font
 * size from the style manager. The image view is sized once in the constructor, and after that its
 * content changes only through the Photo setter.
 */
using Android.App;
using Android.Content;
using Android.Views;
using ZenleLin.Core.Elements;
using Android.Widget;
using Android.Graphics;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Android.Models;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinPictureElement : QuaralinElement, IQuaralinPictureElement
    {
		ImageView _image;
		QuaralinPicture _quaralinPicture;

		public QuaralinPictureElement(string caption):base(Application.Context)
		{
			Orientation = Orientation.Vertical;
            
            var margins = new LinearLayout.LayoutParams (-1,-2);
            margins.SetMargins(14.Scaled(), 0.Scaled(),14.Scaled(), 8.Scaled());

			_caption = new TextView (Application.Context);
			(_caption as View).LayoutParameters = new LinearLayout.LayoutParams (-2,-2);
			_caption.Text = caption;
			(_caption as View).LayoutParameters = margins;
			_caption.SetTextColor (StyleManager.Instance.ColorSectionHeader.ToAndroid ());
			_caption.TextSize = StyleManager.Instance.FontSizeLabel.FontSize ();
			_caption.SetTypeface (null, TypefaceStyle.Bold);

			AddView (_caption);

			_image = new ImageView (Context);

			(_image as View).LayoutParameters = new ViewGroup.LayoutParams (280.Scaled(), 300.Scaled());

			AddView (_image);
		}

		#region IQuaralinPictureElement implementation

		public IQuaralinPicture Photo {
			get {
				return _quaralinPicture;
			}
			set {
				// A value that is not a QuaralinPicture is stored as null and leaves the current
				// image unchanged. A decoded bitmap takes priority, and the resource id is used
				// only when the bitmap is null and the id is positive.
				_quaralinPicture = value as QuaralinPicture;
				if (_quaralinPicture != null) {
					var bmp = _quaralinPicture.GetBitmap ();
					if (bmp == null) {
						if (_quaralinPicture.ResourceId > 0) {
							_image.SetImageResource (_quaralinPicture.ResourceId);
						}
					} else {
						_image.SetImageBitmap (bmp);
					}
				}
			}
		}

		#endregion

		#region IQuaralinElement implementation

		public bool IsEnabled { get; set; }

		bool IQuaralinElement.IsVisible {
			get {
				return this.Visibility == ViewStates.Visible;
			}
			set {
				// Gone rather than Invisible, so a hidden element also gives up its space in the
				// layout.
				this.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		#endregion

    }
}
