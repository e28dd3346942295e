/*
 * Describes one table column's schema and moves it between three forms: raw schema values mapped
 * to a small set of data types, a SQLite column type name, and a compact binary record. Instances
 * come from three paths: the copy constructor, the schema factory, or the binary reader. The
 * binary writer reads nullability from the wrapped original column, so only instances built with
 * the copy constructor can be written. The binary reader restores nullability into IsNullable
 * rather than AllowNull.
 */
using System;
using System.IO;
using SQLite.Net;

namespace ZenleLin.Sync.Services
{
    public class Column
    {
        /// <summary>
        /// Source of the nullability flag that Write emits; stays null for instances built by
        /// either Create overload.
        /// </summary>
        private Column _originalColumn;
        
        public Column(Column col)
        {
            _originalColumn = col;

            Name = col.Name;
            DataType = col.DataType;

            switch (col.DataType)
            {
                case Column.DataTypes.DateTime:
                    break;
                case Column.DataTypes.Guid:
                    break;
                case Column.DataTypes.Int:
                    break;
                case Column.DataTypes.Number:
                    break;
                case Column.DataTypes.String:
                    break;
                default:
                    break;
            }
        }

        private Column()
        {
        }

        public int Id { get; set; }

        public bool AllowNull { get; set; }
        public bool IsPK { get; set; }
        public string DefaultValue { get; set; }

        /// <summary>
        /// A notNull of 0 means nullable, and any non-zero pk marks a key column. The type match
        /// ignores case, so "INTEGER" and "integer" both give Int.
        /// </summary>
        static public Column Create(int id, string name, string type, int notNull, string defaultValue, int pk)
        {
            var col = new Column();

            col.Id = id;
            col.Name = name;
            col.AllowNull = notNull == 0;
            col.IsPK = pk != 0;
            col.DefaultValue = defaultValue;

            switch (type.ToLower())
            {
                case "varchar":
                // Datetime columns are mapped as strings here, not as DateTime.
                case "datetime":
                case "text":
                    col.DataType = Column.DataTypes.String;
                    break;

                case "int":
                case "integer":
                    col.DataType = Column.DataTypes.Int;
                    break;

                case "numeric":
                case "float":
                case "real":
                case "double":
                    col.DataType = Column.DataTypes.Number;
                    break;

                // Unmatched types such as "blob" leave DataType at its default, Guid, which
                // SQLiteType then reports as TEXT.
                default:
                    break;
            }

            return col;
        }


        /// <summary>
        /// Guid and DateTime share TEXT storage with String. The throw is reached only for values
        /// outside the enum, for example an integer cast to DataTypes.
        /// </summary>
        public string SQLiteType
        {
            get
            {
                var result = string.Empty;

                switch (DataType)
                {
                    case Column.DataTypes.Guid:
                    case Column.DataTypes.DateTime:
                    case Column.DataTypes.String:
                        result = "TEXT";
                        break;

                    case Column.DataTypes.Int:
                        result = "INTEGER";
                        break;

                    case Column.DataTypes.Number:
                        result = "NUMERIC";
                        break;

                    default:
                        throw new Exception("Invalid Data Type");
                }

                return result;
            }
        }
        #region serialization / deserialization

        /// <summary>
        /// Writes a one-character type tag, then the name as a length-prefixed string, then a
        /// nullability bool. Create(BinaryReader) reads them back in the same order, so both must
        /// change together.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            switch (DataType)
            {
	            case Column.DataTypes.Guid:
	                writer.Write('G');
	                break;

                case Column.DataTypes.Int:
                    writer.Write('I');
                    break;

                case Column.DataTypes.DateTime:
                    writer.Write('D');
                    break;

                case Column.DataTypes.Number:
                    writer.Write('N');
                    break;

                case Column.DataTypes.String:
                    writer.Write('S');
                    break;

                // A value outside the enum writes no tag, which shifts every later field for the
                // reader.
                default:
                    break;

            }

            writer.Write(Name);
            // Throws if this instance did not come from the copy constructor, because
            // _originalColumn is then null.
            if (_originalColumn.AllowNull)
            {
                writer.Write(true);
            }
            else
            {
                writer.Write(false);
            }
        }

        static public Column Create(BinaryReader reader)
        {
            var col = new Column();

            switch (reader.ReadChar())
            {
                case 'G':
                    col.DataType = Column.DataTypes.Guid;
                    break;
  
                case 'I':
                    col.DataType = Column.DataTypes.Int;
                    break;

                case 'D':
                    col.DataType = Column.DataTypes.DateTime;
                    break;

                case 'N':
                    col.DataType = Column.DataTypes.Number;
                    break;

                case 'S':
                    col.DataType = Column.DataTypes.String;
                    break;

                // An unknown tag leaves the type at Guid but still consumes the character, so the
                // name and flag are read as usual.
                default:
                    break;
            }

            col.Name = reader.ReadString();
            // The written AllowNull value lands in IsNullable; AllowNull itself stays false after
            // reading.
            col.IsNullable = reader.ReadBoolean();

            return col;
        }

        #endregion

        #region properties

        public DataTypes DataType { get; set; }

        public bool IsNullable { get; set; }

        public string Name { get; set; }

        #endregion

        /// <summary>
        /// Guid is the first member, so it is the default for any column whose type was never set.
        /// </summary>
        public enum DataTypes
        {
          Guid,
          DateTime,
          Int,
          Number,
          String,
        }
    }
}
