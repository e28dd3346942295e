/*
 * Reads asset records through the shared Db.Connection, each query async and independent. Site
 * lists filter by site row id and sort by description; single-record lookups use SQL with
 * case-insensitive matching and return null when no row matches.
 */
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Models.Assets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenleLin.Repository.Modules
{
    public class AssetsService
    {

        public AssetsService()
        {

        }

        public async Task<List<AssetMaster>> GetAssetsForSiteAsync(Guid sim_u_row_id)
        {
            return await Db.Connection.Table<AssetMaster>()
                .Where(a => a.asm_u_sim_u_row_id == sim_u_row_id)
                .OrderBy(a => a.asm_c_description).ToListAsync();
        }

        /// <summary>
        /// Works like the plain site query but keeps only assets whose description contains
        /// searchKey, still sorted by description.
        /// </summary>
        public async Task<List<AssetMaster>> GetAssetsForSiteBySearchKeyAsync(Guid sim_u_row_id, string searchKey)
        {
            return await Db.Connection.Table<AssetMaster>()
                .Where(a => a.asm_u_sim_u_row_id == sim_u_row_id && a.asm_c_description.Contains(searchKey))
                .OrderBy(a => a.asm_c_description).ToListAsync();
        }

        public async Task<AssetMaster> GetAssetAsync(Guid asm_u_row_id)
        {
            // The nocase collation compares the id case-insensitively, and FirstOrDefault yields
            // null when nothing matches.
            return (await Db.Connection.QueryAsync<AssetMaster>("select * from AssetMaster where asm_u_row_id = ? collate nocase", asm_u_row_id)).FirstOrDefault();
        }

        public async Task<AssetMaster> GetAssetAsyncByAssetIdSiteId(Guid asm_u_sim_u_row_id, string asm_c_asset_id)
        {
            // The site id is converted with ToDBFormat before binding, whereas GetAssetAsync
            // passes its Guid directly.
            string siteId = asm_u_sim_u_row_id.ToDBFormat();
            string sql = "select * from AssetMaster where asm_u_sim_u_row_id = ? collate nocase and asm_c_asset_id = ? collate nocase";
            return (await Db.Connection.QueryAsync<AssetMaster>(sql, siteId, asm_c_asset_id)).FirstOrDefault<AssetMaster>();
        }
    }
}
