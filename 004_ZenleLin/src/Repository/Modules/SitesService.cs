/*
 * Reads site and location records through Db.Connection, and each method awaits one query before
 * returning a list, the first matching row, or a single value. The single-row lookups use
 * parameterized SQL with "collate nocase", so identifiers match regardless of letter case, and
 * they return null when no row matches. Some lookups read the SiteMasterTo table but still map its
 * rows into SiteMaster. The class keeps no state of its own, so its methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using ZenleLin.Models.Common;
using ZenleLin.Core.Database;

namespace ZenleLin.Repository.Modules
{
    public class SitesService
    {
        public SitesService()
        {
        }

        /*Site Master methods start*/

        public async Task<List<SiteMaster>> GetSitesAsync()
        {
            // The sort by description runs inside the query, so callers get sites already in
            // description order.
            return await Db.Connection.Table<SiteMaster>().OrderBy(i => i.sim_c_description).ToListAsync();
        }

        public async Task<SiteMaster> GetSiteAsync(Guid sim_u_row_id)
        {
            // FirstOrDefault gives null when nothing matches; if several rows match, only the
            // first one is kept.
            var list = await Db.Connection.QueryAsync<SiteMaster>("select * from SiteMaster where sim_u_row_id = ? collate nocase", sim_u_row_id);
            return list.FirstOrDefault();
        }

        public async Task<SiteMaster> GetSiteAsyncBySiteId(string siteId)
        {
            var list = await Db.Connection.QueryAsync<SiteMaster>("select * from SiteMaster where sim_c_site_id = ? collate nocase", siteId);
            return list.FirstOrDefault();
        }

        public async Task<SiteMaster> GetToSiteAsyncBySimURowId(Guid sim_u_row_id)
        {
            // Reads SiteMasterTo rather than SiteMaster, and columns with matching names fill the
            // SiteMaster properties.
            var list = await Db.Connection.QueryAsync<SiteMaster>("select * from SiteMasterTo where sim_u_row_id = ? collate nocase", sim_u_row_id);
            return list.FirstOrDefault();
        }

        public async Task<SiteMaster> GetToSiteAsyncBySiteId(string siteId)
        {
            var list = await Db.Connection.QueryAsync<SiteMaster>("select * from SiteMasterTo where sim_c_site_id = ? collate nocase", siteId);
            return list.FirstOrDefault();
        }

        public async Task<SiteMaster> GetIssueSiteAsyncBySiteId(string siteId)
        {
            // The inner join keeps only SiteMasterTo rows that also have a SiteMasterIssue row
            // with the same sim_u_row_id.
            var list = await Db.Connection.QueryAsync<SiteMaster>(@"select sim.* 
                                from SiteMasterTo sim
                                join SiteMasterIssue smi on sim.sim_u_row_id = smi.sim_u_row_id
                                where sim.sim_c_site_id = ? collate nocase", siteId);
            return list.FirstOrDefault();
        }

        public async Task<List<SiteMaster>> GetSitesBySearchKeyAsync(string searchKey)
        {
            // A site is returned when either its description or its site id contains the key.
            return await Db.Connection.Table<SiteMaster>().Where(l => l.sim_c_description.Contains(searchKey) || l.sim_c_site_id.Contains(searchKey)).ToListAsync();
        }

        public async Task<List<LocationMaster>> GetLocationsForSiteAsync(Guid sim_u_row_id)
        {
            return await Db.Connection.Table<LocationMaster>().Where(l => l.lom_u_sim_u_row_id == sim_u_row_id).ToListAsync();
        }

        public async Task<List<LocationMaster>> GetLocationsForSiteBySearchKeyAsync(string siteId, string searchKey)
        {
            // siteId is matched as a substring of lom_c_id, not as an exact link, so "A1" also
            // matches an id such as "BA12". Both conditions must hold.
            return await Db.Connection.Table<LocationMaster>().Where(l => l.lom_c_id.Contains(siteId) && l.lom_c_description.Contains(searchKey)).ToListAsync();
        }

        public async Task<string> GetSiteByUser(Guid usm_u_row_id)
        {
            string query = "select usm_u_sim_u_row_id from usermaster where usm_u_row_id = ?";

            // Returns the first column of the first row as a string, or null when no user row
            // matches.
            return await Db.Connection.ExecuteScalarAsync<string>(query, usm_u_row_id);
        }

        /*Site Master methods end*/

    }
}
