/*
 * Reads the mobile app configuration from the local database (a master row, its modules and each
 * module's features) and can clear all three tables. Every method awaits its query on the shared
 * Db.Connection. Modules are fetched by the master's row id and features by a module's row id, so
 * callers walk from master to modules to features.
 */
using ZenleLin.Core.Database;
using ZenleLin.Models.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin.Core;

namespace ZenleLin.Repository.Modules
{
    public class AppConfigService
    {
        public AppConfigService()
        {
        }

        /// <summary>
        /// Returns the first master row, or the type's default when the table is empty; with no
        /// ORDER BY, which row comes first is up to the database.
        /// </summary>
        public async Task<MobileAppMaster> GetAppMaster()
        {
            var master = (await Db.Connection.QueryAsync<MobileAppMaster>("SELECT * FROM MobileAppMaster")).FirstOrDefault();

            return master;
        }

        public async Task<List<MobileAppModule>> GetAppModules(Guid mam_u_row_id)
        {
            // get modules for a master (ordered by sort_order)
            var list = await Db.Connection.QueryAsync<MobileAppModule>(
                            @"
						SELECT
							mad_u_row_id,
							mad_u_mam_u_row_id,
							mad_c_menu_group_name,
        					mad_c_module_name,
							mad_c_viewmodel,
							mad_c_parameters,
							mad_c_minimum_version,
							mad_c_maximum_version,
							mad_i_menu_group_sort_order,
							mad_i_sort_order,
							mad_b_enabled,
							mad_c_default_image_name,
							mad_c_icon_url,
							mad_b_create,
							mad_b_read,
							mad_b_update,
							mad_b_delete,
							mad_b_visible,
							mad_b_show_on_menu 
						FROM
							MobileAppModule
						WHERE 
							mad_u_mam_u_row_id = ?
						ORDER BY
							mad_i_sort_order",
                            mam_u_row_id.ToDBFormat()
                            );
            return list;
        }

        public async Task<List<MobileAppFeature>> GetModuleFeatures(Guid mad_u_row_id)
        {
            // get features for a module
            return await Db.Connection.Table<MobileAppFeature>()
                        .Where(f => f.maf_u_mad_u_row_id == mad_u_row_id)
                        .OrderBy(f => f.maf_c_key)
                        .ToListAsync();
        }
        /// <summary>
        /// Deletes features, then modules, then masters, children before parents; each delete runs
        /// on its own, so a failure stops the later ones and leaves the earlier tables already
        /// emptied.
        /// </summary>
        public async Task DeleteAll()
        {
            await Db.Connection.ExecuteAsync("DELETE FROM MobileAppFeature");
            await Db.Connection.ExecuteAsync("DELETE FROM MobileAppModule");
            await Db.Connection.ExecuteAsync("DELETE FROM MobileAppMaster");
        }
    }
}
