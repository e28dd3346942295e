/*
 * Small data holders for lists: ClickInfo and ToggleInfo carry the selected model plus a
 * caller-defined Tag (ToggleInfo also carries the new toggle state), and SegmentedList groups
 * items under a left and a right caption.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Models;
using System.Collections.ObjectModel;

namespace ZenleLin.Core.Elements
{
    public class ClickInfo<T> where T : IQuaralinModelBase
    {
        public ClickInfo()
        { }
        public object Tag { get; set; }
        public T SelectedItem { get; set; }
    }

    public class ToggleInfo<T> where T : IQuaralinModelBase
    {
        public ToggleInfo()
        { }
        public object Tag { get; set; }
        public bool ToggleState { get; set; }
        public T SelectedItem { get; set; }
    }




    public class SegmentedList<T> where T : IQuaralinModelBase
    {
        public SegmentedList()
        {
            // Items starts as an empty collection, so a new segment has non-null Items until a
            // caller assigns something else.
            Items = new ObservableCollection<T>();
        }

       public string Caption { get; set; }
        public string CaptionRight { get; set; }
        public ObservableCollection<T> Items { get; set; }
    }
   
}
