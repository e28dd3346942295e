/*
 * Display row for one point of a round history. It mixes rhd_ columns with joined asm_, ast_,
 * ptm_, lom_, inm_ and ihm_ text, and adds computed strings for position and scan status and a
 * checked flag. The computed properties read only fields of this object and are rebuilt on every
 * get.
 */
using System;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Rounds.ReadOnlyViews
{
    public class RoundHistoryDetailsDisplay : QuaralinModelBase, IQuaralinModelBase
    {
        #region Constructors and Destructors

        public RoundHistoryDetailsDisplay()
        {
        }

        #endregion

        [PrimaryKey]
        public virtual Guid rhd_u_row_id { get; set; }

        public virtual Guid rhd_u_rhm_u_row_id { get; set; }

        public virtual Guid rhd_u_rod_u_row_id { get; set; }

        public virtual string rhd_c_scan_status { get; set; }

        public virtual Guid? rhd_u_inm_u_row_id { get; set; }

        public virtual string rhd_d_scan_datetime { get; set; }

        public virtual Guid? rhd_u_asm_u_row_id { get; set; }

        public virtual int rhd_i_sort_order { get; set; }

        public virtual string rhd_c_offround { get; set; }

        public virtual Guid? rhd_u_ihm_u_row_id { get; set; }

        public virtual string rhd_c_notes { get; set; }

        public virtual Guid? asm_u_row_id { get; set; }

        public virtual string asm_c_description { get; set; }

        public virtual string asm_c_asset_id { get; set; }

        public virtual string cPointID { get; set; }

        public virtual string ast_c_description { get; set; }

        public virtual string ptm_c_description { get; set; }

        public virtual string lom_c_description { get; set; }

        public virtual string cEquipmentSpecifications { get; set; }

        public virtual string inm_c_description { get; set; }

        public virtual string ihm_c_inspection_status { get; set; }

        public virtual Guid rhm_u_rom_u_row_id { get; set; }

        public virtual int rhd_u_index { get; set; }

        public virtual int rhd_u_count { get; set; }

        /// <summary>
        /// Shows the position as "index of count": for rhd_u_index 3 and rhd_u_count 12 the text is
        /// "3 of 12". Neither value is checked against the other.
        /// </summary>
        public string cTotalRoundAssets
        {
            get
            {
                string cResult = string.Empty;

                cResult = string.Format("{0} of {1}", rhd_u_index, rhd_u_count);

                return cResult;
            }
        }

        /// <summary>
        /// Turns the one-letter status into text. An empty or null date falls back to DateTime.Now;
        /// otherwise Convert.ToDateTime parses it and throws FormatException on bad text, even when
        /// the status is empty and the date goes unused. "S" gives "Scanned - " and "U" gives
        /// "Unable - ", each followed by the date in the culture's general short format. Matching
        /// is case-sensitive, so "s" lands in the invalid branch.
        /// </summary>
        public string cScanStatus
        {
            get
            {
                DateTime scanDate = DateTime.Now;

                if (!string.IsNullOrEmpty (rhd_d_scan_datetime))
                {
                    scanDate = Convert.ToDateTime (rhd_d_scan_datetime);
                }

                var cScanStatus = string.Empty;

                if (string.IsNullOrEmpty (rhd_c_scan_status))
                {
                    cScanStatus = "No Action Taken";
                }
                else if (rhd_c_scan_status == "S")
                {
                    cScanStatus = "Scanned - " + string.Format ("{0:g}", scanDate);
                }
                else if (rhd_c_scan_status == "U")
                {
                    cScanStatus = "Unable - " + string.Format ("{0:g}", scanDate);
                }
                else
                {
                    cScanStatus = "Invalid Scan Status: " + rhd_c_scan_status;
                }

                return cScanStatus;
            }
        }

        /// <summary>
        /// True only when ihm_c_inspection_status is exactly "C"; null, empty, lower-case "c" or
        /// any other value yields false.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                if (ihm_c_inspection_status == "C")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
