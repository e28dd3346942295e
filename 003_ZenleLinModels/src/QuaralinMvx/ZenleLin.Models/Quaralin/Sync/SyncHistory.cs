/*
 * Records one sync run as an auto-numbered SQLite row: start and end times, server stamps, data
 * versions, status and row count. Three [Ignore] properties turn those fields into display text:
 * the age of the server stamp, the elapsed seconds and a row-count label.
 */
using System;
using SQLite.Net.Attributes;


namespace ZenleLin.Models.Sync
{
    public class SyncHistory : QuaralinModelBase
    {
        public SyncHistory()
        {
        }

        [AutoIncrement, PrimaryKey]
        public int snc_i_row_id { get; set; }

        public DateTime snc_d_start { get; set; }
        public DateTime snc_d_end { get; set; }
        public DateTime? snc_d_srvr_date_stamp { get; set; }
        public double snc_f_api { get; set; }

        public string snc_c_status { get; set; }

        public int snc_i_rows { get; set; }

        /// <summary>Server's message when it refused the sync (nothing else was processed).</summary>
        public string header { get; set; }

        /// <summary>Start of the sync, then the server's time stamp (UTC) of the data it sent.</summary>
        public DateTime snc_dt_server_time { get; set; }

        public DateTime? snc_dt_service_error_stamp { get; set; }

        /// <summary>Set when the sync starts, cleared when it ends well.</summary>
        public DateTime? snc_dt_client_error_stamp { get; set; }

        public DateTime? snc_dt_device_end_time { get; set; }

        public int snc_i_dataserver_version { get; set; }

        public int snc_i_start_data_version { get; set; }

        public double snc_f_stop_data_version { get; set; }

        public int snc_i_transaction_log_count { get; set; }

        public float snc_f_service_time { get; set; }

        [Ignore]
        public string ShortDateDisplay 
        { 
            get 
            {
                // Uses the server stamp when present. Otherwise it falls back to the start time
                // printed as it is, without ToLocalTime.
                if (snc_d_srvr_date_stamp != null)
                {
                    // ToLocalTime treats a Kind Unspecified value as UTC. A stamp in the future
                    // gives a negative diff, so it reads as "A few seconds".
                    var date = snc_d_srvr_date_stamp.Value.ToLocalTime();
                    // Convert.ToInt32 rounds half to even. So 42.6 s shows "43 Seconds", 59.7 s
                    // shows "60 Seconds", and 90 s (1.5 min) shows "2 Minutes". An hour or more
                    // falls through to the full local date and time.
                    var diff = DateTime.Now - date;

                    //Just now...
                    if (diff.TotalSeconds < 5) 
                        return "A few seconds";

                    //X seconds ago
                    if (diff.TotalSeconds < 60)
                        return Convert.ToInt32(diff.TotalSeconds) + " Seconds";

                    //X minutes ago
                    if (diff.TotalMinutes < 60)
                        return Convert.ToInt32(diff.TotalMinutes) + " Minutes";

                    return snc_d_srvr_date_stamp.Value.ToLocalTime().ToString();
                }
                else
                {
                    return snc_d_start.ToString();
                }


            }
        }

        [Ignore]
        public  string Duration
        {
            get
            {
                // Subtracts start from end, so 3.456 s shows "3.46 sec.". An end left at its
                // default value gives a large negative figure.
                return String.Format("{0:0.00} sec.", (snc_d_end - snc_d_start).TotalSeconds);
            }
        }

        [Ignore]
        public string RowsProcessed
        {
            get
            {
                return String.Format("Rows: {0}", snc_i_rows);
            }
        }
    }
}
