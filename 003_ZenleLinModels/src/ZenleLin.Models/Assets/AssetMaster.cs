/*
 * Row model for asset records stored through SQLite.Net, keyed by asm_u_row_id and derived from
 * QuaralinModelBase. It adds only properties, and its dates are kept as strings, so any parsing is
 * left to callers.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Assets
{
    public class AssetMaster : QuaralinModelBase
    {
        public AssetMaster()
        {
        }

        /// <summary>
        /// Row identity for SQLite.Net, so inserting a second row with the same Guid conflicts. A
        /// new instance holds Guid.Empty until it is set.
        /// </summary>
        [PrimaryKey]
        public Guid asm_u_row_id { get; set; }

        public string asm_c_description { get; set; }

        public string asm_c_asset_id { get; set; }

        public string cPointID { get; set; }

        public string ast_c_description { get; set; }

        public string ptm_c_description { get; set; }

        public string lom_c_description { get; set; }

        public string cCriticalAsset { get; set; }

        public string cManufacturer { get; set; }

        public string cModel { get; set; }

        /// <summary>
        /// A string, not a DateTime, so an empty or malformed value is stored unchanged.
        /// </summary>
        public string dDateInService { get; set; }

        public string dWarrantyExpiration { get; set; }

        public string cEnergySource { get; set; }

        /// <summary>
        /// The nullable Guid links may be null when the row has no match.
        /// </summary>
        public Guid? asm_u_sim_u_row_id { get; set; }

        public string asm_c_status { get; set; }

        public string cSerialNumber { get; set; }

        /// <summary>
        /// An Int32 rather than a bool, so callers test it against a number.
        /// </summary>
        public Int32 ast_b_require_lockout_tagout_confirmation { get; set; }

        public Guid? asm_u_ptm_u_row_id { get; set; }

        public string cSafetyNotes { get; set; }

        public string cEquipmentSpecifications { get; set; }

        public Guid? asm_u_lom_u_row_id { get; set; }
    }
}
