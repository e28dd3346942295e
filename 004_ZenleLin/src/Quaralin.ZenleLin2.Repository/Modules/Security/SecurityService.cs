/*
 * Reads handheld app settings from the HandHeldAppConfig table and holds fixed codes for
 * transaction and container security settings. GetModuleSecurity reads a setting whose value is a
 * comma-separated module list. GetAppConfigSetting returns a single setting's value, with a
 * fallback. Both look the setting up with the same query keyed on hhc_c_setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenleLin.Repository.Modules;
using System.Threading.Tasks;
using ZenleLin.Core.Database;
using ZenleLin.Models.Common;


namespace ZenleLin.Repository.Modules
{
    public class SecurityService
    {

        //Transaction Security Setting names
        public const string AddNew = "TRN";
        public const string Assign = "TIA";
        public const string Update = "TUP";
        public const string Issue = "TII";
        public const string Receive = "TRC";
        public const string Reconcile = "TCR";
        public const string Return = "TIR";
        public const string Ship = "TSU";
        public const string Test = "TST";

        //Container Security Settings names
        public const string ContainerCreate = "CCR";
        public const string ContainerDelete = "CDE";
        public const string ContainerMove = "CMO";
        public const string ContainerAddSerial = "CAS";
        public const string ContainerDeleteSerial = "CDS";

        public SecurityService()
        {

        }


        /// <summary>
        /// Turns the comma-separated value of the setting named by area into one ModuleSecurity per
        /// entry. Every entry gets the UnpackReceipt level, whatever the module. A missing or empty
        /// value gives an empty list.
        /// </summary>
        public async Task<List<ModuleSecurity>> GetModuleSecurity(string area)
        {
            List<ModuleSecurity> retval = new List<ModuleSecurity>();
            string res = await Db.Connection.ExecuteScalarAsync<string>("select hhc_c_value from HandHeldAppConfig where hhc_c_setting = ?", area);

            if (!string.IsNullOrEmpty(res))
            {

                // Pieces are kept exactly as split, with no trimming or skipping. For example,
                // "A,,B " gives "A", "" and "B ", and each becomes a module key.
                string[] modList = res.Split(new char[] { ',' });
                foreach (string mod in modList)
                {
                    retval.Add(new ModuleSecurity() { ModuleKey = mod, SecurityLevel = ModuleSecurity.SecurityLevels.UnpackReceipt });
                }
            }
            return retval;
        }


        public async Task <string> GetAppConfigSetting(string key, string defaultValue = "")
        {
            string retval = await Db.Connection.ExecuteScalarAsync<string>("select hhc_c_value from HandHeldAppConfig where hhc_c_setting = ?", key);
            // A stored empty value is treated the same as a missing row, so in both cases the
            // caller gets defaultValue.
            if (string.IsNullOrEmpty(retval))
            {
                retval = defaultValue;
            }
            return retval;
        }
    }
}
