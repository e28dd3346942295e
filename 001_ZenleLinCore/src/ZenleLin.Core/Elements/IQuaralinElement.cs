using System;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Element.
	/// </summary>
	public interface IQuaralinElement
	{
        /// <summary>
        /// Text used to display caption or name of the element
        /// </summary>
        String Caption { get; set; }

        /// <summary>
        /// Indicates that the element can be interacted with by the user.
        /// </summary>
        Boolean IsEnabled { get; set; }

        /// <summary>
        /// Indicates that you want to show or hide the whole element
        /// </summary>
        Boolean IsVisible { get; set; }

        /// <summary>
        /// Indicates that you want to show or hide the caption portion of the element.
        /// </summary>
        Boolean CaptionVisible { get; set; }

        /// <summary>
        /// Indicates that this element renders a separator under it.
        /// </summary>
        Boolean AddSeperator { get; set; }

        /// <summary>
        /// Indicates that the element is rendered as a button.
        /// </summary>
        Boolean IsButton { get; set; }
    }
}
