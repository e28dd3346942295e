/*
 * Captures a signature in a separate activity and keeps it as a byte array, showing either a Sign
 * button or a preview image with a Clear button. The Sign button starts SignatureCaptureActivity
 * through the current dialog view controller. When the result comes back, the returned bytes are
 * assigned to Value and ValueChanged is raised. The Value setter is where the display changes
 * state: non-null bytes are decoded into the preview and the Sign button is hidden, while null
 * hides the preview and Clear button and shows Sign again.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.Android.DeviceServices;
using ZenleLin.Core.Android.Models;
using ZenleLin.Core.Android.Views;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinSignatureElement : Element, IQuaralinSignatureElement, IEditableValueElement<byte[]>
	{
		ImageView _signaturePreview;
		Button _clearButton;
		Button _captureSignature;


		byte[] _signautureBytes;

		public QuaralinSignatureElement() : base(Application.Context)
		{
            Orientation = Orientation.Vertical;
            this.LayoutParameters = new ViewGroup.LayoutParams(-1,-2);

			_signaturePreview = new ImageView (Context)
			{
				LayoutParameters = new LayoutParams (-1,200.Scaled())
                {
                    LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled()
                }
			};
			
			// The element starts in the unsigned state, with only the Sign button visible.
			_signaturePreview.Visibility = ViewStates.Gone;

            _captureSignature = new Button(Context)
			{
				LayoutParameters = new LayoutParams (-1,-2)
                {
                    LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    BottomMargin  = StyleManager.Instance.SizeCardMargin.Scaled ()
                }				
			};

            var selectedBackground = new GradientDrawable(
                                GradientDrawable.Orientation.TopBottom,
                                    new int[]{
                                StyleManager.Instance.ColorTint.ToAndroid(),
                                StyleManager.Instance.ColorTint.ToAndroid ()
                                    });

            selectedBackground.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
            selectedBackground.SetStroke(1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid());

            _captureSignature.Background = selectedBackground;
			_captureSignature.Text = LanguageResources.Common_Sign;
			_captureSignature.SetTextColor(StyleManager.Instance.ColorTintContrast.ToAndroid());
			_captureSignature.Click += _captureButton_Click;

            _clearButton = new Button(Context)
            {
				LayoutParameters = new LayoutParams (-1,-2)
                {
                    LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    BottomMargin  = StyleManager.Instance.SizeCardMargin.Scaled ()
                }				                    
            };

            // The same GradientDrawable instance is the background of both buttons, so any change
            // to its colour, stroke or alpha affects both.
            _clearButton.Background = selectedBackground;
            _clearButton.SetTextColor(StyleManager.Instance.ColorTintContrast.ToAndroid());
            _clearButton.Text = LanguageResources.Common_Clear;
            // The Clear button stays hidden until a signature is set.
            _clearButton.Visibility = ViewStates.Gone;
            _clearButton.Click += _clearButton_Click;

			AddView (_signaturePreview);
			AddView (_captureSignature);
            AddView(_clearButton);
        }

		void _clearButton_Click (object sender, EventArgs e)
        {
            // Going through the Value setter resets the visibility of all three child views.
            // ValueChanged fires afterwards, so listeners read a null Value.
            Value = null;

            if (ValueChanged != null)
            {
                ValueChanged (this, null);
            }
        }

		void _captureButton_Click (object sender, EventArgs e)
		{
			var intent = new Intent (QuaralinDialogViewController.Current, typeof(SignatureCaptureActivity));
			// 205 is passed as the request code, and the callback receives the result intent. The
			// bytes are read from the SIGNATURE_BYTES extra, so the capture activity has to store
			// them under that key.
			QuaralinDialogViewController.Current.StartActivityForResult (intent, 205, (result) => {
				Value = result.GetByteArrayExtra ("SIGNATURE_BYTES");
				if (ValueChanged != null) {
					ValueChanged (this, null);
				}
			});
		}

		#region IQuaralinSignatureElement implementation

		public byte[] Value 
		{
			get
			{
				return _signautureBytes;
			}
			set
			{
				// This is a reference comparison. Assigning the array already held does nothing,
				// while a different array with the same contents is decoded again. Non-null bytes
				// are turned into a bitmap through QuaralinPicture for the preview.
				if (value != null && _signautureBytes != value)
				{
					var picture = new QuaralinPicture ();
					picture.SetBytes (value);
					_signaturePreview.SetImageBitmap (picture.GetBitmap ());
					_signautureBytes = value;

					_signaturePreview.Visibility = ViewStates.Visible;
                    _clearButton.Visibility = ViewStates.Visible;
					_captureSignature.Visibility = ViewStates.Gone;

				} else if (value == null) {
					_signautureBytes = null;

					_signaturePreview.Visibility = ViewStates.Gone;
					_clearButton.Visibility = ViewStates.Gone;
					_captureSignature.Visibility = ViewStates.Visible;
				}
			}
		}

        public IMvxCommand SignatureCleared { get; set; }

        #endregion

        #region IEditableValueElement implementation

		public event EventHandler ValueChanged;

		#endregion

		#region IEditableValueElement implementation

		public object GetValue ()
		{
			return Value;
		}

		public void SetValue (object value)
		{
			// Only byte arrays are accepted; any other object, including null, is ignored.
			// SetValue therefore never clears the signature, and clearing has to go through Value
			// = null or the Clear button.
			if (value is byte[] && value != null) {
				Value = value as byte[];
			}
		}

		#endregion
	}
}
