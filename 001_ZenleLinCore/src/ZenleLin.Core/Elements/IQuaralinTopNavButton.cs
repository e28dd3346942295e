/*
 * Navigation bar button showing a caption or an image, with visibility, enabled state, a tap
 * command and name-based SetValue.
 */
using System;

namespace ZenleLin.Core.Elements
{
	using MvvmCross.Core.ViewModels;

	public interface IQuaralinTopNavButton
	{
		IMvxCommand TapCommand { get; set; }

		String Caption { get; set; }

		String ImageName { get; set; }

		Boolean IsVisible { get;  set; }

		Boolean IsEnabled { get; set; }

		void SetValue(string propertyName, object value);
	}
}
