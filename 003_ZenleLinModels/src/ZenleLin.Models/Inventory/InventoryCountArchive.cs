/*
 * Count-archive record holding string fields for status, description, mail target, mode and owner,
 * three nullable dates, nine integer tallies and two Guids, plus read-only string properties that
 * expose the tallies as text. No property carries a SQLite attribute here, and nothing validates
 * or sums the tallies. Each text property formats its own field when read, so it always shows the
 * current integer.
 */
using System;

namespace ZenleLin.Models.Inventory
{
    public class InventoryCountArchive : QuaralinModelBase
    {
        public InventoryCountArchive()
        {
        }

        public string ica_c_count_status { get; set; }

        public string ica_c_description { get; set; }

        public string ica_c_email_to { get; set; }

        public string ica_c_mode { get; set; }

        public string ica_c_owner { get; set; }

        /// <summary>
        /// The create, start and end dates are nullable, so each may be left unset.
        /// </summary>
        public DateTime? ica_d_create_date { get; set; }

        public DateTime? ica_d_end_date { get; set; }

        public DateTime? ica_d_start_date { get; set; }

        public int ica_i_billing { get; set; }

        public int ica_i_ism_count { get; set; }

        public int ica_i_missing { get; set; }

        public int ica_i_model { get; set; }

        public int ica_i_ok { get; set; }

        public int ica_i_site { get; set; }

        public int ica_i_status { get; set; }

        public int ica_i_unknown { get; set; }

        public int ica_i_uploaded { get; set; }

        public Guid ica_u_owner_u_row_id { get; set; }

        public Guid ica_u_row_id { get; set; }

        /// <summary>
        /// StartDate is a separate, settable string and is not derived from ica_d_start_date, so
        /// the two can differ unless whoever fills the object keeps them in step.
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// Each count property calls Int32.ToString with no format, so 0 gives "0" and 42 gives
        /// "42"; none has a setter, so they never change the stored integers.
        /// </summary>
        public string IsmCount
        {
            get
            {
                return ica_i_ism_count.ToString ();
            }
        }

        public string WrongSiteCount
        {
            get
            {
                return ica_i_site.ToString ();
            }
        }

        public string OkCount
        {
            get
            {
                return ica_i_ok.ToString ();
            }
        }

        public string StatusCount
        {
            get
            {
                return ica_i_status.ToString ();
            }
        }

        public string ModelCount
        {
            get
            {
                return ica_i_model.ToString ();
            }
        }

        public string BillingCount
        {
            get
            {
                return ica_i_billing.ToString ();
            }
        }

        public string UknownCount
        {
            get
            {
                return ica_i_unknown.ToString ();
            }
        }

        public string MissingCount
        {
            get
            {
                return ica_i_missing.ToString ();
            }
        }

        public string UploadedCount
        {
            get
            {
                return ica_i_uploaded.ToString ();
            }
        }
    }
}
