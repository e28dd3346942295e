/*
 * An Element created on the application context that only holds CVP response data and an
 * item-selection command for other code to bind to.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Models.Meta;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinCVPRenderer : Element, IQuaralinCVPRenderer, IQuaralinElement
	{
		public QuaralinCVPRenderer () : base(global::Android.App.Application.Context)
		{
		}

		public CVPResponse CVPData { get; set; }

		public MvxCommand<CVPItem> CVPItemSelectedCommand { get; set; }

	}
}
