/*
 * Bottom tab bar that collects items, tracks a selected index and has an all-highlight flag.
 */
namespace ZenleLin.Core.Elements
{
    public interface IQuaralinBottomTabBar
    {
        void AddTabBarItem(IQuaralinBottomTabBarItem item);
        
        int SelectedTabIndex { get; set; }

        bool HighlightAll { get; set; }
    }
}
