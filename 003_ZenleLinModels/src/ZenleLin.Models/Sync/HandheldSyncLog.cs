/*
 * SQLite log row for sync activity, keyed by a string id. It adds two computed text properties for
 * display, both kept out of the table by [Ignore].
 */
using System;

using ZenleLin.Models.Utils;
using MvvmCross.Platform;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Sync
{
    public class HandheldSyncLog : QuaralinModelBase
    {
        #region Constructors and Destructors

        public HandheldSyncLog()
        {
        }

        #endregion

        [PrimaryKey]
        public string hhl_u_row_id { get; set; }

        public string hhl_d_create_date { get; set; }

        public string hhl_c_logtype { get; set; }

        public string hhl_c_logdetails { get; set; }

        public string hhl_c_description { get; set; }

        public float hhl_f_duration_seconds { get; set; }

        public int hhl_i_record_count { get; set; }

        /// <summary>
        /// DateTime.Parse throws on a null or unparsable create date; the result is printed again
        /// in the current culture's default format.
        /// </summary>
        [Ignore]
        public string cDateStamp
        {
            get
            {
                return DateTime.Parse (hhl_d_create_date).ToString ();
            }
        }

        /// <summary>
        /// Joins duration and record count with "/", skipping any that is zero or negative. With
        /// the default label texts and a dot as decimal separator, 1.5 seconds and 20 records give
        /// "1.500 Seconds/20 Records", and both zero give an empty string. Labels come from an
        /// ILanguageManager resolved through Mvx, which must be registered.
        /// </summary>
        [Ignore]
        public string Misc
        {
            get
            {
                System.Text.StringBuilder misc = new System.Text.StringBuilder ();

                if (hhl_f_duration_seconds > 0)
                {
                    misc.AppendFormat ("{0:0.000} {1}", hhl_f_duration_seconds, Mvx.Resolve<ILanguageManager> ().Resolve ("Common_Seconds", "Seconds"));
                }

                if (hhl_i_record_count > 0)
                {
                    if (misc.Length > 0)
                    {
                        misc.AppendFormat ("/");
                    }

                    misc.AppendFormat ("{0} {1}", hhl_i_record_count, Mvx.Resolve<ILanguageManager> ().Resolve ("Command_Records", "Records"));
                }

                return misc.ToString ();
            }
        }
    }
}
