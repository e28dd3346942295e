using System.IO;
using System.Threading.Tasks;
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Models.Sync;
using ZenleLin.Repository.Utils;

namespace ZenleLin.Sync.Services
{
    /// <summary>
    /// The app's database as a whole (the file Core.Constants.DATABASE_FILENAME names; Db.Connection opens it).
    /// </summary>
    public static class DATABASE
    {
        #region Methods

        /// <summary>
        /// Downloads the server's full data set for the current site into the database, replacing every table it
        /// sends, and keeps the data version it came with as AppContext.LocalDataVersion.
        /// Format: the sync reply without its upload results (Table.cs).
        /// </summary>
        public static async Task<bool> DownloadFile(string dbFile)
        {
            var server = await Repo.System.GetCellServer();
            if (server == null)
            {
                return false;
            }

            using (var response = await Rest.Instance.GetData(string.Format("http://{0}", server.cse_c_name), "DownloadDataService", "database/" + AppContext.Current.sim_u_row_id.ToDBFormat()))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return false;
                }

                using (var reader = new BinaryReader(await response.Content.ReadAsStreamAsync()))
                {
                    if (reader.ReadInt16() != (short)HandheldResponse.Versions.Version20 || !string.IsNullOrEmpty(reader.ReadString()))
                    {
                        return false;
                    }

                    var deserializer = new Deserializer();
                    await Repo.Session.Execute(SQLiteMigratorConnection.ThreadSafeAWCTransaction(dbFile, cn => deserializer.Deserialize(cn, reader)));

                    AppContext.Current.LocalDataVersion = deserializer.DataVersion;
                    await AppContext.Current.SaveAsync();
                }
            }

            return true;
        }

        /// <summary>
        /// The connection to the database file (the app has one: Db.Connection).
        /// </summary>
        public static IDBAsyncConnection GetConnection(string dbFile)
        {
            return Db.Connection;
        }

        #endregion
    }
}
