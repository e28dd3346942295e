/*
 * Summary row for one round history, joined with its round master fields and with point and
 * inspection counts, plus three computed display strings. The computed properties carry both
 * [Ignore] and [JsonIgnore], so they are neither SQLite columns nor JSON fields. They are rebuilt
 * from the stored numbers on each read.
 */
using System;
using ZenleLin.Models.Utils;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Rounds.ReadOnlyViews
{
    public class RoundHistoryMasterSummary : QuaralinModelBase
    {
        #region Constructors and Destructors

        public RoundHistoryMasterSummary()
        {
        }

        #endregion

        public virtual Guid rhm_u_row_id { get; set; }

        public virtual string rhm_d_create_date { get; set; }

        public virtual string rhm_c_create_user { get; set; }

        public virtual string rhm_d_last_mod_date { get; set; }

        public virtual string rhm_c_last_mod_user { get; set; }

        public virtual Guid rhm_u_rom_u_row_id { get; set; }

        public virtual string rhm_u_usm_u_row_id { get; set; }

        public virtual int rhm_i_activity_seconds_calculated { get; set; }

        public virtual string rhm_u_wom_u_row_id { get; set; }

        public virtual int nPointsScanned { get; set; }

        public virtual string rom_c_description { get; set; }

        public virtual string rom_c_round_id { get; set; }

        public virtual string rom_c_perform_type { get; set; }

        public virtual int rom_i_perform_value { get; set; }

        public virtual int rom_i_est_time_hours { get; set; }

        public virtual int rom_i_est_time_minutes { get; set; }

        public virtual Guid rom_u_row_id { get; set; }

        public virtual string rom_u_sim_u_row_id { get; set; }

        public virtual int nPointCount { get; set; }

        public virtual int nCompleteInspections { get; set; }

        public virtual int nTotalInspections { get; set; }

        /// <summary>
        /// Hours and minutes are each padded to two digits, so 1 and 5 give "01:05". Values are not
        /// normalised: 1 hour and 90 minutes print "01:90", and 120 hours print "120:05".
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public string cEstimate
        {
            get
            {
                return string.Format ("{0:00}:{1:00}", rom_i_est_time_hours, rom_i_est_time_minutes);
            }
        }

        [JsonIgnore]
        [Ignore]
        public string cPointsScanned
        {
            get
            {
                // For 7 of 20 points scanned this reads "Scanned   7/20"; the spaces are part of
                // the text.
                return string.Format ("Scanned   {0}/{1}", nPointsScanned, nPointCount);
            }
        }

        [Ignore]
        [JsonIgnore]
        public string cInspections
        {
            get
            {
                // Joins the inspection tally with the same estimate format, so 4 of 9 inspections
                // and an estimate of 2 h 30 min give "Inspections   4/9     02:30".
                return string.Format ("Inspections   {0}/{1}     {2:00}:{3:00}", nCompleteInspections, nTotalInspections, rom_i_est_time_hours, rom_i_est_time_minutes);
            }
        }
    }
}
