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


    }
}
