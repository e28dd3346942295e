/*
 * One bottom-bar tab with display and state properties, a command run on selection, and SetValue
 * for assigning a property by its name string.
 */
using System;

namespace ZenleLin.Core.Elements
{
    using MvvmCross.Core.ViewModels;
    public interface IQuaralinBottomTabBarItem
    {
        IMvxCommand TabSelectedCommand { get; set; }

        String Name { get; set;}
        
        String Image { get; set; }
        
        Boolean Enabled { get; set; }
        
        Boolean IsVisible { get; set; }
        
        String Badge { get; set; }

        Boolean Selected { get; set; }

        void SetValue(string propertyName, object value);
    }
}
