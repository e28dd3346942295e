/*
 * Element that renders a CVPResponse and reports the chosen CVPItem through an MvvmCross command.
 */
using ZenleLin.Models.Meta;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinCVPRenderer : IQuaralinElement
    {
        CVPResponse CVPData { get; set; }

        MvxCommand<CVPItem> CVPItemSelectedCommand { get; set; }
    }
}
