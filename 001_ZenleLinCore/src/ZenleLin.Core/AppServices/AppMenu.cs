/*
 * Loads the enabled app's menu tree from the local database and caches it in one shared instance.
 * GetMenu returns the cached MobileAppMaster if there is one; otherwise it calls LoadMenu.
 * LoadMenu reads the first enabled master row, then its modules, then each module's features, with
 * one query per module. ClearCachedMenu drops the cache so that the next GetMenu call reloads from
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenleLin.Core.Database;
using ZenleLin.Core.Resources;
using ZenleLin.Models.Common;
using MvvmCross.Platform;

namespace ZenleLin.Core.AppServices
{
    public class AppMenu
    {
        /// <summary>
        /// Created once when the class initializes, so every caller that goes through Instance
        /// shares the same cached menu.
        /// </summary>
        private static readonly AppMenu _instance = new AppMenu();
        private MobileAppMaster _master;


        public static AppMenu Instance
        {
            get { return _instance; }
        }

        public MobileAppMaster Master
        {
            get { return _master; }
        }

        public async Task<MobileAppMaster> GetMenu()
        {
            if (_master != null)
                return _master;
            _master = await LoadMenu();
            return _master;
        }

        public void ClearCachedMenu()
        {
            _master = null;
        }

        public async Task<MobileAppMaster> LoadMenu()
        {
            try
            {
                var master =  await Db.Connection.QueryAsync<MobileAppMaster>(@"
                    SELECT
                        mam_u_row_id,
                        mam_c_app_type,
                        mam_c_app_version,
                        mam_c_app_title,
                        mam_c_database_version,
                        mam_c_auth_key,
                        mam_b_enabled,
                        mam_b_maintenance
                    FROM
                        MobileAppMaster 
                    WHERE
                        mam_b_enabled = 1
                    LIMIT 1");

                // When no enabled master row exists, a new MobileAppMaster titled with the drawer
                // title is used instead. The module query below then runs with whatever row id
                // that new object carries.
                if (master == null || master.Count == 0)
                {
                    master = new List<MobileAppMaster>() { new MobileAppMaster() 
                    { 
                        mam_c_app_title = LanguageResources.App_MenuDrawer_Title 
                    } };                    
                }

                var module = await GetAppModules(master[0].mam_u_row_id);
                master[0].Modules = module;



                // Each module costs one extra query. The features are added to the module's
                // existing Features list rather than replacing it.
                foreach (var mobileAppModule in master[0].Modules)
                {
                    var features = 
                        await GetModuleFeatures(mobileAppModule.mad_u_row_id);

                    mobileAppModule.Features.AddRange(features);
                    
                }

                // This assigns the cache as well as returning the master. Calling LoadMenu
                // directly therefore also refreshes what GetMenu and Master return.
                return _master = master[0];
            }
            catch (Exception ex)
            {
                // Logs the raw message and then throws the exception as translated by
                // AppException.Translate. The cache is not assigned on this path, so it keeps its
                // previous value.
                Mvx.Error("Error loading App Menu: " + ex.Message);
                throw AppException.Translate(ex);
            }
        }

        /// <summary>
        /// The master row id is converted with ToDBFormat before it is bound to the ? placeholder.
        /// Modules come back ordered by mad_i_sort_order.
        /// </summary>
        public async Task<List<MobileAppModule>> GetAppModules(Guid mam_u_row_id)
        {
            return await Db.Connection.QueryAsync<MobileAppModule>(@"
						SELECT
							mad_u_row_id,
							mad_u_mam_u_row_id,
							mad_c_menu_group_name,
        					mad_c_module_name,
							mad_c_viewmodel,
							mad_c_command,
							mad_c_parameters,
							mad_i_menu_group_sort_order,
							mad_i_sort_order,
							mad_b_enabled,
							mad_b_visible,
							mad_c_default_image_name,
							mad_c_icon_url,
							mad_b_show_on_menu, 
							mad_c_minimum_version,
							mad_c_maximum_version,
							mad_b_create,
							mad_b_read,
							mad_b_update,
							mad_b_delete
						FROM
							MobileAppModule
						WHERE 
							mad_u_mam_u_row_id = ?
						ORDER BY
							mad_i_sort_order", mam_u_row_id.ToDBFormat());
        }

        /// <summary>
        /// The query has no ORDER BY, so features come back in whatever order the database returns
        /// them.
        /// </summary>
        public async Task<List<MobileAppFeature>> GetModuleFeatures(Guid mad_u_row_id)
        {
            return await Db.Connection.QueryAsync<MobileAppFeature>(@"
						SELECT
							maf_u_row_id,
							maf_u_mad_u_row_id,
							maf_c_key,
							maf_c_value,
							maf_b_create,
							maf_b_read,
							maf_b_update,
							maf_b_delete
						FROM
							MobileAppFeature
						WHERE 
							maf_u_mad_u_row_id = ?", mad_u_row_id.ToDBFormat());
        }
    }

}
