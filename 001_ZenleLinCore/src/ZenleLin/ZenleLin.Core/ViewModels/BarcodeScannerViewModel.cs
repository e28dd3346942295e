/*
 * Declares a view model with no members beyond an empty constructor.
 */
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.ViewModels
{
    public class BarcodeScannerViewModel : QuaralinViewModel
    {
        public BarcodeScannerViewModel()
        {
        }
    }
}
