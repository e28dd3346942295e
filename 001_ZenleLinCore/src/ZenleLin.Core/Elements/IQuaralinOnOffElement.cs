using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Quaralin on off element.
	/// </summary>
	public interface IQuaralinOnOffElement : IQuaralinElement, IEditableValueElement<bool>
	{
		/// <summary>
		/// Gets or sets the was checked command.
		/// </summary>
		/// <value>The was checked command.</value>
		IMvxCommand WasCheckedCommand { get; set; }

		/// <summary>
		/// Gets or sets the was unchecked command.
		/// </summary>
		/// <value>The was unchecked command.</value>
		IMvxCommand WasUncheckedCommand { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is checked.
		/// </summary>
		/// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>
		bool? IsChecked {get;set;}
	}
}
