using System;

namespace ZenleLin.Core.Elements
{
	using MvvmCross.Core.ViewModels;

	/// <summary>
	/// This is an interface to the Quaralin signature element.
	/// </summary>
    public interface IQuaralinSignatureElement : IQuaralinElement, IEditableValueElement<Byte[]>
    {
        Byte[] Value { get; set; }

		IMvxCommand SignatureCleared{ get; set;}
    }
}
