/*
 * Shows a landscape signature pad with Accept and Clear buttons and returns the drawn signature to
 * the calling activity as PNG bytes. OnCreate hides the action bar, then CreateUI builds the whole
 * view tree in code and sets it as the content view. Accept checks that enough points were drawn,
 * encodes the pad image, and puts the bytes in the result intent under SIGNATURE_BYTES with
 * Result.Ok before finishing. If too few points were drawn, it shows an alert and the activity
 * stays open. Clear only wipes the pad.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.IO;
using Android.Util;
using Android.Graphics;
using Android.Provider;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Resources;
using System.Linq;
using Android.Runtime;
using Color = Android.Graphics.Color;

namespace ZenleLin.Core.Android.Views
{
	[Activity (Label = "",ScreenOrientation=global::Android.Content.PM.ScreenOrientation.Landscape )]			
	public class SignatureCaptureActivity : global::Android.App.Activity
	{
		private LinearLayout _contentView;
		private SignaturePad.SignaturePadView _signaturePad;
		private Button _clearButton;
		private Button _acceptButton;

		private Guid _ihd_u_row_id;

		/// <summary>
		/// Intent extra key the caller uses to read the PNG byte array; it is only set when the
		/// result is Ok.
		/// </summary>
		public const string SIGNATURE_BYTES = "SIGNATURE_BYTES";

		public void CreateUI()
		{
			// The root is a vertical LinearLayout that fills the screen; the pad and the button
			// row are stacked inside it.
			global::Android.Widget.LinearLayout layout = 
				new global::Android.Widget.LinearLayout(global::Android.App.Application.Context);

			layout.LayoutParameters = 
				new global::Android.Views.ViewGroup.LayoutParams(
					global::Android.Views.ViewGroup.LayoutParams.MatchParent,
					global::Android.Views.ViewGroup.LayoutParams.MatchParent);

			this._contentView = layout;
			this._contentView.Orientation = global::Android.Widget.Orientation.Vertical;

			this._signaturePad = 
				new SignaturePad.SignaturePadView(global::Android.App.Application.Context);

			// A height of 0 with weight 0.9 makes the pad take the vertical space left after the
			// wrap-content button row, which has no weight.
			this._signaturePad.LayoutParameters = 
				new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,0,0.9f);

			this._signaturePad.BackgroundColor = Color.LightGray;
			this._signaturePad.SignatureLineColor = global::Android.Graphics.Color.Black;
			this._signaturePad.StrokeColor = global::Android.Graphics.Color.Black;

			// The layout variable is reused for the bottom row, because the root is already held
			// in _contentView.
			layout = 
				new global::Android.Widget.LinearLayout(global::Android.App.Application.Context);

			layout.LayoutParameters = 
				new global::Android.Views.ViewGroup.LayoutParams(
					global::Android.Views.ViewGroup.LayoutParams.MatchParent,
					global::Android.Views.ViewGroup.LayoutParams.WrapContent);

			LinearLayout bottomRow = layout;

			this._acceptButton = 
				new global::Android.Widget.Button(global::Android.App.Application.Context);

			// Both buttons use width 0 with weight 1, so they split the row evenly. Accept has no
			// right margin and Clear has both left and right margins, so the gap between them is
			// one scaled card margin, the same as at the outer edges.
			this._acceptButton.LayoutParameters =
				new LinearLayout.LayoutParams (0, LinearLayout.LayoutParams.WrapContent, 1) {
				LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled (),
				TopMargin = StyleManager.Instance.SizeCardMargin.Scaled (),
				BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled ()
			};
			this._acceptButton.SetBackgroundColor (StyleManager.Instance.ColorTint.ToAndroid ());
			this._acceptButton.SetTextColor (StyleManager.Instance.ColorTintContrast.ToAndroid ());
			this._acceptButton.Text = LanguageResources.Common_Accept;
			this._acceptButton.Click += _acceptButton_Click;

			this._clearButton = 
				new global::Android.Widget.Button(global::Android.App.Application.Context);

			this._clearButton.LayoutParameters =
				new LinearLayout.LayoutParams (0, LinearLayout.LayoutParams.WrapContent, 1) {
				LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled (),
				RightMargin = StyleManager.Instance.SizeCardMargin.Scaled (),
				TopMargin = StyleManager.Instance.SizeCardMargin.Scaled (),
				BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled ()
			};
			this._clearButton.SetBackgroundColor (StyleManager.Instance.ColorTint.ToAndroid ());
			this._clearButton.SetTextColor (StyleManager.Instance.ColorTintContrast.ToAndroid ());
			this._clearButton.Text = LanguageResources.Common_Clear;
			this._clearButton.Click += _clearButton_Click;

			// Accept is added first, so it sits to the left of Clear.
			bottomRow.AddView (this._acceptButton);
			bottomRow.AddView (this._clearButton);

			this._contentView.AddView (this._signaturePad);
			this._contentView.AddView (bottomRow);

			this.SetContentView (this._contentView);
		}

		void _clearButton_Click (object sender, EventArgs e)
		{
			this._signaturePad.Clear ();
		}

		void _acceptButton_Click (object sender, EventArgs e)
		{
			// More than two captured points are required, so a tap or a tiny mark counts as
			// missing. An empty pad shows the SignatureMissing alert instead.
			if (this._signaturePad.Points.Count () > 2) {
				global::Android.Graphics.Bitmap image = this._signaturePad.GetImage (addWatermark: true, transparent: true);
				// We need to convert the android bitmap image to managed code byte array
				using (MemoryStream memStream = new MemoryStream()) {
					// PNG is lossless, so the quality argument of 0 does not degrade the image.
					// The stream is rewound before it is read, because Compress leaves its
					// position at the end.
					bool success = image.Compress (Bitmap.CompressFormat.Png, 0, memStream);
					byte[] imageBytes = new byte[memStream.Length];
					memStream.Seek (0, System.IO.SeekOrigin.Begin);
					memStream.Read (imageBytes, 0, (int)memStream.Length);
					Intent result = new Intent ();
					result.PutExtra (SIGNATURE_BYTES, imageBytes);
					// The result is set before Finish so that the caller receives Ok together with
					// the bytes.
					SetResult (Result.Ok, result);
				}
				Finish ();
			} else {
				global::Android.App.AlertDialog.Builder builder = 
					new global::Android.App.AlertDialog.Builder(this);
				builder.SetMessage (LanguageResources.SignatureMissing);
				// The empty handler just lets the dialog close, and the activity stays open for
				// another attempt.
				builder.SetPositiveButton (LanguageResources.Common_OK, delegate {
				});
				global::Android.App.AlertDialog alertDialog = builder.Create();
				alertDialog.Show ();
			}
		}

		protected override void OnCreate (Bundle bundle)
		{
			//NOTE: ActionBar needs to be hidden prior to setcontentview or it could lead
			//		to intermittant crashing
			this.ActionBar.Hide ();
			base.OnCreate (bundle);

			// CreateUI ends by calling SetContentView, so it must run after base.OnCreate and
			// after the action bar is hidden.
			this.CreateUI ();
		}
	}
}
