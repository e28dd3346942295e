/*
 * Declares platform-neutral contracts for controls, so that core code can create, position and
 * show controls without using platform types. Sizing and alignment come from a shared base control
 * interface, and buttons bind their taps to MvvmCross commands. A factory creates the concrete
 * controls. A flyout menu is driven by property name, and a filter selector works over
 * SelectableOption lists.
 */
using ZenleLin.Core.AppServices;

using System.Collections.Generic;
using ZenleLin.Core.Models;
using MvvmCross.Core.ViewModels;



namespace ZenleLin.Core.Controls
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Stretch,
        /// <summary>
        /// Fill is an alias of Stretch, so both have the value 3. None takes the next value, 4.
        /// </summary>
        Fill = Stretch,
        None
    }

    public interface IQuaralinControl
    {
        double Top { get; set; }
        double Left { get; set; }
        double Bottom { get; set; }
        double Right { get; set; }
        double Height { get; set; }
        double Width { get; set; }
        bool IsVisible { get; set; }
        HorizontalAlignment HorizontalAlignment { get; set; }
        VerticalAlignment VerticalAlignment { get; set; }
    }

    public interface IQuaralinCustomControl
    {
        bool IsVisible { get; set; }
    }

    public interface IQuaralinButton : IQuaralinControl
    {
        string ButtonText { get; set; }
        string Icon { get; set; }
        object Tag { get; set; }
        Color BackgroundColor { get; set; }
		Color TextColor { get; set; }
        IMvxCommand TapCommand { get; set; }
		
    }

    public interface IEULAText : IQuaralinCustomControl
    {
        string EULAText { get; set; }
    }

    public interface IQuaralinControlFactory
    {
        IQuaralinLabel CreateQuaralinLabelCaption();
        IQuaralinButton CreateQuaralinButton();
        IQuaralinLabel CreateQuaralinLabelValue();
        IQuaralinImage CreateQuaralinImage();
        /// <summary>
        /// Unlike the other factory methods, this one takes the rectangle's position and size up
        /// front, as integers.
        /// </summary>
        IQuaralinRectangle CreateQuaralinRectangle(int top, int left, int width, int height);
        IQuaralinToggle CreateQuaralinToggle();
    }

    public interface IQuaralinFlyoutMenu
    {
        bool IsVisible { get; set; }

        /// <summary>
        /// Sets a property by its name instead of through typed members. Which names are accepted
        /// depends on the implementation.
        /// </summary>
        void SetValue(string propertyName, object value);
    }

    public interface IFilterNav
    {
        MvxCommand<SelectableOption> FilterOptionChangedCommand { get; set; } 
        
        string Caption { get; set; }
        
        string DefaultValueText { get; set; }
        
        SelectableOption SelectedFilterOption { get; set; }
        
        List<SelectableOption> DataSource { get; set; }
    }

}
