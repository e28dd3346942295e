/*
 * Plain settable data for one launcher entry: a view model Type, menu and image names, image URL,
 * enabled flag, command text and a free Tag.
 */
using System;

namespace ZenleLin.Core.Models
{
    public class LauncherItem
    {
        public LauncherItem()
        {
        }

        public Type ViewModel { get; set; }

        public object Tag { get; set; }

        public string MenuName { get; set; }

        public string ImageName { get; set; }

        public bool Enabled { get; set; }

        public string ImageUrl { get; set; }

        public string Command { get; set; }

    }
}
