/*
 * Creates the local database tables: Init awaits CreateDatabase, which takes the table types
 * listed by the app-info service and creates them over a connection from the container.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SQLite.Net.Interop;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Database
{
    public class Db
    {
        public Db()
        {
        }

        public static IDBAsyncConnection Connection
        {
            get
            {
                // Each read of Connection resolves from the container and calls Init before
                // returning, so callers get an initialised connection.
                IDBAsyncConnection connection = Mvx.Resolve<IDBAsyncConnection>();
                connection.Init();
                return connection;
            }
        }


        public async static Task Init()
        {
            await CreateDatabase();           
        }


        /// <summary>
        /// Based on the tables we have setup or creates them if they don't exist.
        /// </summary>
        public async static Task CreateDatabase()
        {
          
            var connection = Connection;
                       
            List<Type> tablesToCreate = AppServices.Services.AppInfo.GetTypesForDBTables();

            await connection.CreateTablesAsync(tablesToCreate.ToArray());
        }
    }
}
