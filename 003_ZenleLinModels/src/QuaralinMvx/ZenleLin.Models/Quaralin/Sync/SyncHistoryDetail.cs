/*
 * Stores one timed step of a sync as an auto-numbered SQLite row with a description, notes and a
 * float duration. cDuration is not mapped and prints the duration to three decimals, so 0.0456
 * shows "0.046 sec.".
 */
using System;

using SQLite.Net.Attributes;

namespace ZenleLin.Models.Sync
{
    public class SyncHistoryDetail : QuaralinModelBase
    {
        public SyncHistoryDetail()
        {
        }

        [AutoIncrement, PrimaryKey]
        public int snd_i_row_id { get; set; }

        public int snd_i_snc_i_row_id { get; set; }

        public string snd_c_description { get; set; }

        public string snd_c_notes { get; set; }

        public float snd_f_duration_seconds { get; set; }

        [Ignore]
        public string cDuration
        {
            get
            {
                return String.Format("{0:0.000} sec.", this.snd_f_duration_seconds);
            }
        }
    }
}
