using System;
using System.Linq;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// A Quaralin string element displays a simple static string.
	/// </summary>
	public interface IQuaralinStringElement : IQuaralinElement
    {
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		string Value { get; set; }

		/// <summary>
		/// Gets or sets the type of the orientation.
		/// </summary>
		/// <value>The type of the orientation.</value>
		OrientationTypes Orientation { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ZenleLin.Core.Elements.IQuaralinStringElement"/> should wrap.
		/// </summary>
		/// <value><c>true</c> if should wrap; otherwise, <c>false</c>.</value>
		bool ShouldWrap { get; set; }

		AlignmentTypes Alignment { get; set; }

        /// <summary>
        /// A value that defines if the element should hide itself from the user if the value assigned to it is empty (String.Empty).
        /// </summary>
        bool AutoHide { get; set; }
       
    }
}
