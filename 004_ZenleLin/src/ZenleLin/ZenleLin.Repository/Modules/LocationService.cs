/*
 * Reads LocationMaster rows through Db.Connection in three ways: every row sorted by description,
 * one row found by its Guid row id, or one row found by its lom_c_id string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ZenleLin.Core.Database;
using ZenleLin.Models.Common;

namespace ZenleLin.Repository.Modules
{
    public class LocationService
    {
        public async Task<List<LocationMaster>> GetLocationsAsync()
        {
            Expression<Func<LocationMaster, string>> orderbyExpr = i => i.lom_c_description;
            return await Db.Connection.Table<LocationMaster>().OrderBy(orderbyExpr).ToListAsync();
        }

        public async Task<LocationMaster> GetLocationAsync(Guid lom_u_row_id)
        {
            // The Guid is bound to the ? placeholder, and collate nocase makes the comparison
            // ignore letter case; FirstOrDefault yields null when nothing matches.
            var ret =  await Db.Connection.QueryAsync<LocationMaster>("select * from LocationMaster where lom_u_row_id = ? collate nocase",
                lom_u_row_id);
            return ret.FirstOrDefault();
        }
        
        public async Task<LocationMaster> GetLocationStringAsync(string lom_u_row_id)
        {
            // This compares the string parameter with lom_c_id, not the row id. If several rows
            // share that id, sorting by description decides which one comes first; null is
            // returned when none match.
            Expression<Func<LocationMaster, bool>> filterExpr = sit => sit.lom_c_id == lom_u_row_id;
            Expression<Func<LocationMaster, string>> orderbyExpr = i => i.lom_c_description;

            return await Db.Connection.Table<LocationMaster>()
                .Where(filterExpr)
                .OrderBy(orderbyExpr).FirstOrDefaultAsync();
        }
    }
}
