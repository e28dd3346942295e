using System;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Quaralin entry element.
	/// </summary>
	public interface IQuaralinEntryElement : IQuaralinElement, IEditableValueElement<string>
	{
		/// <summary>
		/// Gets or sets the type of the keyboard.
		/// </summary>
		/// <value>The type of the keyboard.</value>
		KeyboardTypes KeyboardType{ get; set; }

		IMvxCommand ReturnKeyCommand { get; set; }

		Boolean AutoCorrect { get; set; }

		Boolean AutoCaptilize { get; set; }

	    Boolean IsFocus { get; set; }

		String Value { get; set; }

		ReturnKeyType ReturnKeyType { get; set; }
	}
}
