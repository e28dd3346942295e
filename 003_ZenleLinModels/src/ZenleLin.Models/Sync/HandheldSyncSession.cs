/*
 * SQLite row for one sync session, keyed by hhs_u_row_id. Start and end times are stored as
 * strings, and two computed display properties are kept out of the table by [Ignore].
 */
using System;

using ZenleLin.Models.Utils;
using MvvmCross.Platform;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Sync
{
    public class HandheldSyncSession : QuaralinModelBase
    {
        #region Constructors and Destructors

        public HandheldSyncSession()
        {
        }

        #endregion

        [PrimaryKey]
        public Guid hhs_u_row_id { get; set; }

        public string hhs_d_create_date { get; set; }

        public string hhs_c_status { get; set; }

        public string hhs_c_description { get; set; }

        public string hhs_d_syncstart { get; set; }

        public string hhs_d_syncend { get; set; }

        public Guid hhs_u_usm_u_row_id { get; set; }

        /// <summary>
        /// Parses the start text and converts it with ToLocalTime, which treats a value of
        /// unspecified kind as UTC. A null or bad start throws.
        /// </summary>
        [Ignore]
        public string cStart
        {
            get
            {
                var dt = DateTime.Parse (hhs_d_syncstart);

                return dt.ToLocalTime ().ToString ();
            }
        }

        /// <summary>
        /// The start is parsed before the end is checked, so a bad start throws even without an
        /// end. With an end, 10:00:00 to 10:00:02.5 gives "2.500 Seconds"; without one the text is
        /// "-".
        /// </summary>
        [Ignore]
        public string cDuration
        {
            get
            {
                var dtStart = DateTime.Parse (hhs_d_syncstart);

                if (!string.IsNullOrEmpty (hhs_d_syncend))
                {
                    var dtEnd = DateTime.Parse (hhs_d_syncend);

                    TimeSpan ts = dtEnd - dtStart;

                    return string.Format ("{0:0.000} {1}", ts.TotalSeconds, Mvx.Resolve<ILanguageManager> ().Resolve ("Common_Seconds", "Seconds"));
                }


                return "-";
            }
        }
    }
}
