using System;

namespace ZenleLin.Sync.Services
{
    public class Common
    {
        public Common()
        {
        }

        /// <summary>
        /// SQLite DataTypes. As of 21 Jan 2015
        /// http://www.sqlite.org/datatype3.html
        /// </summary>
        public enum SQLIteDataTypes
        {
            Text,
            Integer,
            Numeric,
            Guid,
            Bool
        }

        /// <summary>
        /// The sync's tasks and their names (as listed in SystemServices.CurrentTasks and the sync history).
        /// </summary>
        public static class EnumTask
        {
            public const int PictureUploads = 0;

            private static readonly string[] _items = { "Picture Uploads" };

            public static string GetItem(int task)
            {
                return _items[task];
            }
        }

    }
}
