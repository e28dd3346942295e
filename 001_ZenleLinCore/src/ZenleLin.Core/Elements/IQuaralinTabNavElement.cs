/*
 * Step navigation element with a caption and visibility flags for previous, next, finish and menu;
 * only previous, next and finish have commands.
 */
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// IQuaralin tab nav element.
	/// </summary>
	public interface IQuaralinTabNavElement : IQuaralinElement
    {
        string Caption { get; set; }

        bool PrevVisible { get; set; }

        bool NextVisible { get; set; }

        bool FinishVisible { get; set; }

        bool MenuVisible { get; set; }

		IMvxCommand FinishCommand { get; set; }

		IMvxCommand NextCommand { get; set; }

		IMvxCommand PrevCommand { get; set; }
    }
}
