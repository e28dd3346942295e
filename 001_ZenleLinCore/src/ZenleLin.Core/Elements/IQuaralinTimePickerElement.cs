using System;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Quaralin time picker element.
	/// </summary>
	public interface IQuaralinTimePickerElement : IQuaralinElement, IEditableValueElement<TimeSpan?>
	{
		new TimeSpan? Value{ get; set; }

		TimePickerMode TimePickerMode { get; set; }
  }
}
