using System;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.Controls;

namespace ZenleLin.Core.Elements
{
	public interface IQuaralinSection
	{
		MvxCommand TapCommand { get; set; }

		string Caption { get; set; }

        /// <summary>
        /// Used to show or hide the top margin on a section
        /// </summary>
        bool IsTopMarginVisible { get; set; }

        /// <summary>
        /// Indicates whether the section as a whole, and all elements contained within it, should show to the user.
        /// </summary>
        Boolean IsVisible { get; set; }

        void Add ( IQuaralinElement element );

        void AddControl(IQuaralinCustomControl control);

        /// <summary>
        /// Sets a separator below the section
        /// </summary>
        Boolean AddSeparator { get; set; }

        /// <summary>
        /// Setting that identifies how opaque the background of the cell is.
        /// </summary>
        bool IsBackgroundOpaque { get; set; }
	}
}
