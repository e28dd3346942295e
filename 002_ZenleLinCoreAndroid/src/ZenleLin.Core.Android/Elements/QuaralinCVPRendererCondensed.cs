/*
 * Condensed counterpart of the CVP renderer element. It is an Element on the application context
 * that only holds CVP response data and an item-selected command, and adds no behaviour of its
 * own.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Models.Meta;
using MvvmCross.Core.ViewModels;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinCVPRendererCondensed : Element, IQuaralinCVPRenderer, IQuaralinElement
	{
		public QuaralinCVPRendererCondensed () : base(global::Android.App.Application.Context)
		{
		}

		public CVPResponse CVPData { get; set; }

		public MvxCommand<CVPItem> CVPItemSelectedCommand { get; set; }

	}
}
