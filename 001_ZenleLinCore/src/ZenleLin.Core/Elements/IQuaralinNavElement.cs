using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Quaralin nav element.
	/// </summary>
	public interface IQuaralinNavElement : IQuaralinElement
    {
		IMvxCommand TapCommand { get; set; }

        /// <summary>
        /// Gets or set the text for this control, which typically shows the currently selected value
        /// </summary>
        string Value { get; set; }

		AlignmentTypes Alignment { get; set; }
    }
}
