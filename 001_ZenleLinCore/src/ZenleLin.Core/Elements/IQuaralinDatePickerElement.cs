using System;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Quaralin date picker element.
	/// </summary>
	public interface IQuaralinDatePickerElement : IQuaralinElement, IEditableValueElement<DateTime?>
	{
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		new DateTime? Value{ get; set; }
	}
}
