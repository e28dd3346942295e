/*
 * Prepares reusable SQLite insert or delete statements for one table and runs them one row at a
 * time. CreateForInsert first makes the table match the column list, then prepares the insert,
 * while CreateForDelete prepares a delete keyed on the primary key columns. Each Execute binds one
 * row, steps once and resets, until Dispose finalizes the statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite.Net;
using SQLite.Net.Attributes;
using SQLite.Net.Interop;



namespace ZenleLin.Sync.Services
{

	public class PreparedStatement : IDisposable
	{
		Table _tbl;
		IDbStatement _statement;
		SQLiteConnection _cn;

		public static string LastInsertTable ="NONE";
		public static string LastDeleteTable ="NONE";

		internal static IntPtr NegativePointer = new IntPtr(-1);
		const int SQLITE_OK = 0;
		const int SQLITE_DONE = 101;
		bool _isForDelete;
		List<int> _pkeyOrdinals;


		public PreparedStatement ()
		{
		}



		public void ConfirmExists (SQLiteConnection cn)
		{
			_cn = cn;
			var cmd = cn.CreateCommand (string.Format ("pragma table_info({0})", _tbl.Name));
			var q = cmd.ExecuteQuery<TableMetaData>();

			if (q.Count == 0) {
				cn.Execute (_tbl.GetFullCreateScript ());
			} else if (q.Count != _tbl.Columns.Count) {
				var scripts = _tbl.GetAlterScripts(q);
				foreach(var script in scripts)
				{
					cn.Execute (script);
				}
			}
		}



		public static PreparedStatement CreateForInsert (SQLiteConnection cn, Table tbl)
		{
			var ps = new PreparedStatement();
			ps._cn = cn;
			ps._isForDelete = false;
			ps._tbl = tbl;
			ps.ConfirmExists(cn);
			// CREATE INSERT! 
			var query = tbl.GetInsertQuery();
			ps._statement = cn.Platform.SQLiteApi.Prepare2 (cn.Handle, query);
			LastInsertTable = tbl.Name;
			foreach(var col in tbl.Columns)
			{
				var colIndex = cn.Platform.SQLiteApi.BindParameterIndex(ps._statement, col.Name);	
				var p = cn.Platform.SQLiteApi.BindNull(ps._statement, colIndex+1);
				if (p != SQLITE_OK) {
					throw new Exception ("Could not create binding parameter: " + p );
				}
			}
				
			return ps;
		}

		public static PreparedStatement CreateForDelete (SQLiteConnection cn, Table tbl)
		{
			var ps = new PreparedStatement();
			ps._cn = cn;
			ps._isForDelete = true;
			var query = tbl.GetDeleteQuery();

			// When the table has no delete query, the instance holds no statement, so Execute
			// returns at once and Dispose finalizes nothing.
			if (query == null)
			{
				ps._statement = null;
				return ps;
			}

			ps._tbl = tbl;
			ps._pkeyOrdinals = new List<int>();
			ps._statement = cn.Platform.SQLiteApi.Prepare2 (cn.Handle, query);

			LastDeleteTable = tbl.Name;


			// Maps each key name to its position in Columns, in PKeys order; for example, columns
			// Id, Name, OwnerId with keys OwnerId, Id give ordinals 2 and 0.
			foreach (var key in tbl.PKeys) {
				var column = tbl.Columns.Where (col => col.Name == key).FirstOrDefault ();
				if (column == null)
					throw new Exception (string.Format ("Key {0} as set for primary key for table {1} does not exist.", key, tbl.Name));
				var ord = ps._tbl.Columns.IndexOf (column);
				ps._pkeyOrdinals.Add (ord);
			}

			return ps;
		}



		public void Execute(params object[] args)
		{
		
			if (_isForDelete)
			{
			
				// SEE IF THERE IS A QUERY
				if (_statement == null)
				{
				
					return;
				}

				// SQLite parameters start at 1, and args holds a whole row in column order, so
				// each key value is picked by its ordinal and must be a string.
				var colIndex = 1;
				foreach(var ord in _pkeyOrdinals)
				{
					_cn.Platform.SQLiteApi.BindText16 (_statement, colIndex++, (string)args[ord], -1, NegativePointer);
				}

			}
			else
			{
				// args[i] must match Columns[i], and a data type not handled below leaves r at -1,
				// which throws.
				for (int i = 0; i < _tbl.Columns.Count; i++) {
					int r = -1;
					var col = _tbl.Columns [i];
					switch (col.DataType)
					{
					
					case Column.DataTypes.Int:
						r = _cn.Platform.SQLiteApi.BindInt (_statement, i + 1, Convert.ToInt32 (args [i]));
						break;
					case Column.DataTypes.Number:
						r = _cn.Platform.SQLiteApi.BindDouble (_statement, i + 1, Convert.ToDouble (args [i]));
						break;
					case Column.DataTypes.Guid:
					case Column.DataTypes.DateTime:						
					case Column.DataTypes.String:
						r = _cn.Platform.SQLiteApi.BindText16 (_statement, i + 1, (string)args [i], -1, NegativePointer);
						break;
					}
					if (r != SQLITE_OK) {
						throw new Exception ("Could not bind parameter: " + r + "  Index Number " + i);
					}
				}

			}
			var result = _cn.Platform.SQLiteApi.Step (_statement);

			if (result != (Result)SQLITE_DONE) {
				throw new Exception ("Could not exec insert statement: " + result);
			}

			// Reset rewinds the statement so the next Execute can bind and run it again.
			_cn.Platform.SQLiteApi.Reset (_statement);
		}

		public void Dispose()
		{
			if (_statement != null)
			{
				_cn.Platform.SQLiteApi.Finalize(_statement);
			}
		}
	}


}
