/*
 * Menu entry with a display caption, a key, and an arbitrary Tag object.
 */
namespace ZenleLin.Core.DeviceServices
{
    public class MenuItem
    {
        public string Caption;
        public string Key;
        public object Tag;

        public MenuItem() { }
    }
}
