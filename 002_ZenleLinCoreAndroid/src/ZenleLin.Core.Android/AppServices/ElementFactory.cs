/*
 * Implements IElementFactory for Android. Each call returns a new element instance and copies the
 * caption, value and option arguments onto it, through either an object initializer or a
 * constructor. Lists are generic over a model type T and a row type R. Menus are built on the
 * application context rather than on an activity. Tab navigation elements are the one kind this
 * factory does not build.
 */
using System;
using System.Collections.Generic;
using Android.App;
using ZenleLin.Core.Android.Elements;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using ZenleLin.Core.Rows;
using ZenleLin.Models;

namespace ZenleLin.Core.Android.AppServices
{
    /// <summary>
    /// Builds the Android element of each kind a form asks for.
    /// </summary>
    public class ElementFactory : IElementFactory
    {
        #region Elements

        public IQuaralinButtonElement CreateButtonElement(string caption)
        {
            return new QuaralinButtonElement { Caption = caption };
        }

        /// <summary>
        /// A button hidden on the platforms named (Android, or Both).
        /// </summary>
        public IQuaralinButtonElement CreateButtonElementWithHiddenOption(string caption, ButtonPlatform platform)
        {
            // Visible only when platform is neither Android nor Both. For example, Android or Both
            // gives IsVisible false, and any other value gives true.
            return new QuaralinButtonElement { Caption = caption, IsVisible = platform != ButtonPlatform.Android && platform != ButtonPlatform.Both };
        }

        public IQuaralinEntryElement CreateEntryElement(string caption = null, string watermark = null, string value = null, bool password = false)
        {
            return new QuaralinEntryElement { Caption = caption, PlaceHolder = watermark, Value = value, IsPassword = password };
        }

        public IQuaralinStringElement CreateStringElement(string caption = null, string value = null)
        {
            return new QuaralinStringElement { Caption = caption, Value = value };
        }

        public IQuaralinRootElement CreateRootElement(string caption = null)
        {
            return new RootElement();
        }

        public IQuaralinSection CreateSection(string caption = null)
        {
            return new QuaralinSection { Caption = caption };
        }

        public IQuaralinOnOffElement CreateOnOffElement(string caption, bool defaultValue = false)
        {
            return new QuaralinOnOffElement { Caption = caption, Value = defaultValue };
        }

        public IQuaralinSelectableOptionsElement CreateSelectableList(string caption, List<SelectableOption> options = null)
        {
            // When options is null, DataSource is left at the element's own default.
            var element = new QuaralinSelectableOptionsElement { Caption = caption };
            if (options != null)
            {
                element.DataSource = options;
            }
            return element;
        }

        public IQuaralinNavElement CreateNavElement(string caption, string value = null)
        {
            return new QuaralinNavElement { Caption = caption, Value = value };
        }

        public IQuaralinBarcodeElement CreateBarcodeElement(string caption)
        {
            return new QuaralinBarcodeElement { Caption = caption };
        }

        public IQuaralinPictureElement CreatePictureElement(string caption = null)
        {
            // Unlike most elements here, the caption goes in through the constructor rather than
            // an initializer.
            return new QuaralinPictureElement(caption);
        }

        /// <summary>
        /// Android has no tab navigation element.
        /// </summary>
        public IQuaralinTabNavElement CreateTabNavElement(string caption)
        {
            // Throws on every call, so code that asks for a tab navigation element fails on
            // Android.
            throw new NotSupportedException("No tab navigation element on Android");
        }

        public IQuaralinDatePickerElement CreateDatePicker(string caption, bool isRequired = false)
        {
            return new QuaralinDatePickerElement(caption);
        }

        public IQuaralinTimePickerElement CreateTimePicker(string caption, bool isRequired = false)
        {
            return new QuaralinTimePickerElement(caption);
        }

        public IQuaralinMultiLineEditElement CreateMultiLineEditElement(string caption = null)
        {
            return new QuaralinMultiLineEditElement(caption);
        }

        public IQuaralinSitePickerElement CreateSitePickerElement(SiteSelectionModes mode, string caption = null)
        {
            return new QuaralinSitePickerElement { SelectionMode = mode, Caption = caption };
        }

        public IQuaralinSignatureElement CreateSignatureElement(string caption)
        {
            return new QuaralinSignatureElement { Caption = caption };
        }

        public IQuaralinCVPRenderer CreateCVPRenderer(bool isCondensed = false)
        {
            // The cast gives both branches of the conditional the interface type so the expression
            // compiles. isCondensed true gives the condensed renderer.
            return isCondensed ? (IQuaralinCVPRenderer)new QuaralinCVPRendererCondensed() : new QuaralinCVPRenderer();
        }

        #endregion

        #region Lists

        public IQuaralinMiniList<T> CreateMiniList<T, R>() where T : class, IQuaralinModelBase, new() where R : class, IQuaralinListRow<T>, new()
        {
            // Both type arguments require a parameterless constructor, so the list can be created
            // directly with new.
            return new QuaralinMiniList<T, R>();
        }

        /// <summary>
        /// A mini list whose row type is known to have a parameterless constructor only at run time.
        /// </summary>
        public IQuaralinMiniList<T> CreateMiniListLegacy<T, R>() where T : class, IQuaralinModelBase, new() where R : class, IQuaralinListRow<T>
        {
            // R lacks the new() constraint, so new QuaralinMiniList<T, R>() cannot compile here.
            // The closed type is built by reflection instead. If R breaks a constraint of
            // QuaralinMiniList, MakeGenericType throws ArgumentException at run time.
            return (IQuaralinMiniList<T>)Activator.CreateInstance(typeof(QuaralinMiniList<,>).MakeGenericType(typeof(T), typeof(R)));
        }

        public IQuaralinList<T> CreateList<T, R>() where T : class, IQuaralinModelBase, new() where R : class, IQuaralinListRow<T>, new()
        {
            return new QuaralinList<T, R>();
        }

        #endregion

        #region Menu and navigation

        public IQuaralinMenu CreateMenu()
        {
            // Built on the application context, not on the activity showing the form.
            return new QuaralinMenu(Application.Context);
        }

        public IQuaralinBottomTabBar CreateBottomTabBar()
        {
            return new QuaralinBottomTabBar();
        }

        public IQuaralinBottomTabBarItem CreateBottomTabBarItem(string caption, string image)
        {
            // The caption becomes the item's Name.
            return new QuaralinBottomTabBarItem { Name = caption, Image = image };
        }

        public IQuaralinTopNavButton CreateTopNavTextButton(string caption)
        {
            // A text button passes an empty image name; the image variant below passes an empty
            // caption instead.
            return new QuaralinTopNavButton(caption, string.Empty);
        }

        public IQuaralinTopNavButton CreateTopNavImageButton(string imageName)
        {
            return new QuaralinTopNavButton(string.Empty, imageName);
        }

        public IQuaralinTopNavButton CreateTopNavIconButton(string iconText)
        {
            // Icon buttons use other constructors that take the icon text, and optionally the
            // action to run.
            return new QuaralinTopNavButton(iconText);
        }

        public IQuaralinTopNavButton CreateTopNavIconButton(string iconText, Action action)
        {
            return new QuaralinTopNavButton(iconText, action);
        }

        #endregion

        #region Elements that read the repository

        public IQuaralinLocationPickerElement CreateLocationPickerElement(string caption = null)
        {
            return new QuaralinLocationPickerElement { Caption = caption };
        }

        public IQuaralinSyncStatusElement CreateSyncStatusElement()
        {
            // A new element each call; QuaralinForm caches the one it asks for.
            return new QuaralinSyncStatusElement();
        }

        public IQuaralinAssetPickerElement CreateAssetPicker()
        {
            return new QuaralinAssetPickerElement();
        }

        #endregion
    }
}
