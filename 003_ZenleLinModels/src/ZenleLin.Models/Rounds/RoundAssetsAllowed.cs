/*
 * Row listing an asset allowed on a round. The round and asset ids are held as strings, and a
 * separate integer Id is the SQLite primary key.
 */
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Rounds
{
    public class RoundAssetsAllowed : QuaralinModelBase
    {
        #region Constructors and Destructors

        public RoundAssetsAllowed()
        {
        }

        #endregion

        public virtual string rom_u_row_id { get; set; }

        public virtual string asm_c_asset_id { get; set; }

        public virtual string asm_u_row_id { get; set; }

        #region SQLite Properties

        [PrimaryKey]
        public virtual int Id { get; set; }

        #endregion
    }
}
