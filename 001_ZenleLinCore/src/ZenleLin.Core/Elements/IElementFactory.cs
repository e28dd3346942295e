/*
 * Central factory for the screen building blocks: form elements, sections, root elements, menus,
 * lists, tab bars and navigation buttons. Each is returned through its interface, so callers never
 * depend on the concrete platform types. Most captions and values are optional and default to
 * null. List factories pair a model type T with a row type R that binds each T, and the
 * constraints require T to be a model with a parameterless constructor.
 */
using System;
using System.Collections.Generic;
using ZenleLin.Models;

namespace ZenleLin.Core.Elements
{
	using Models;
	using Controls;
	using Rows;

	/// <summary>
	/// Defines a factory to construct elements
	/// </summary>
	public interface IElementFactory
	{
		IQuaralinButtonElement CreateButtonElement(string caption);

		IQuaralinButtonElement CreateButtonElementWithHiddenOption(string caption, ButtonPlatform platform);

		IQuaralinEntryElement CreateEntryElement(string caption = null, string watermark = null, string value = null, bool password = false);

		IQuaralinStringElement CreateStringElement(string caption = null, string value = null);

		IQuaralinRootElement CreateRootElement(string caption = null);

		IQuaralinSection CreateSection(string caption = null);

		/// <summary>
		/// The new() constraint on R lets an implementation construct one row per item. The legacy
		/// variant drops that constraint, so its row type need not have a parameterless
		/// constructor.
		/// </summary>
		IQuaralinMiniList<T> CreateMiniList<T, R>() where T : class, IQuaralinModelBase, new() where R : class, IQuaralinListRow<T>, new();

		IQuaralinMiniList<T> CreateMiniListLegacy<T, R>() where T : class, IQuaralinModelBase, new() where R : class, IQuaralinListRow<T>;

		IQuaralinList<T> CreateList<T, R>() where T : class, IQuaralinModelBase, new() where R : class, IQuaralinListRow<T>, new();

		IQuaralinOnOffElement CreateOnOffElement(string caption, bool defaultValue = false);

		IQuaralinSelectableOptionsElement CreateSelectableList(string caption, List<Models.SelectableOption> options = null);

		IQuaralinNavElement CreateNavElement(string caption, string value = null);

		IQuaralinBarcodeElement CreateBarcodeElement(string caption);

		IQuaralinPictureElement CreatePictureElement(string caption = null);

		IQuaralinTabNavElement CreateTabNavElement(string caption);

		IQuaralinMenu CreateMenu();

		IQuaralinDatePickerElement CreateDatePicker(string caption, bool isRequired = false);

		IQuaralinTimePickerElement CreateTimePicker( string caption, bool isRequired = false );

		IQuaralinMultiLineEditElement CreateMultiLineEditElement(string caption=null);

		/// <summary>
		/// The mode is a SiteSelectionModes value, and several of its names are aliases that share
		/// one value, for example Single and MultiSite.
		/// </summary>
		IQuaralinSitePickerElement CreateSitePickerElement(SiteSelectionModes mode, string caption = null);

		IQuaralinLocationPickerElement CreateLocationPickerElement(string caption = null);

		IQuaralinBottomTabBar CreateBottomTabBar();

		IQuaralinBottomTabBarItem CreateBottomTabBarItem( string caption, string image );

		IQuaralinTopNavButton CreateTopNavTextButton(string caption);

		IQuaralinTopNavButton CreateTopNavImageButton(string imageName);

		/// <summary>
		/// The three top-nav creators differ only in what the button shows: text, a named image or
		/// icon text.
		/// </summary>
		IQuaralinTopNavButton CreateTopNavIconButton(string iconText);

		IQuaralinTopNavButton CreateTopNavIconButton(string iconText, Action action);

		IQuaralinSyncStatusElement CreateSyncStatusElement();

		IQuaralinSignatureElement CreateSignatureElement(string caption);

	    IQuaralinAssetPickerElement CreateAssetPicker();

        IQuaralinCVPRenderer CreateCVPRenderer(bool isCondensed = false);
	}
}
