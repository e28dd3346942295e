using SQLite.Net;
using SQLite.Net.Attributes;
using SQLite.Net.Interop;

namespace ZenleLin.Sync.Services
{
	/// <summary>
	/// Properties mirror SQLite's table_info columns; renaming them breaks row mapping.
	/// </summary>
	public class TableMetaData 
	{
		public TableMetaData()
		{

		}
		public int cid { get; set;}
		public string name { get; set;}
		public string type { get; set;}
		public string notnull { get; set;}
		public string dflt_value { get; set;}
		public int pk { get; set;}

	}
}
