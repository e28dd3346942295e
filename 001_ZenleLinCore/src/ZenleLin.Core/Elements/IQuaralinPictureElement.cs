using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Quaralin picture element.
	/// </summary>
	public interface IQuaralinPictureElement : IQuaralinElement
	{
		/// <summary>
		/// Gets or sets the photo.
		/// </summary>
		/// <value>The photo.</value>
		IQuaralinPicture Photo {get;set;}
	}
}
