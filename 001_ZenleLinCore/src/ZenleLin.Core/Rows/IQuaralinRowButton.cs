/*
 * Captioned button inside a row that fires an MvvmCross command when tapped.
 */
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinRowButton
    {
        IMvxCommand TapCommand { get; set; }

        string Caption { get; set; }
    }
}
