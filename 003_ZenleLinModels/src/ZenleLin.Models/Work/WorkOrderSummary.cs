/*
 * Holds one work-list row as plain stored columns: the work order's own fields plus the asset
 * location and location description read alongside it. It derives display values from those
 * columns. The four computed properties are excluded from both the SQLite mapping and JSON, so
 * they never become table columns or payload fields, and they are recomputed on each read.
 */
namespace ZenleLin.Models.Work
{
    using System;
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;

    /// <summary>
    /// A row of the local work list: the work order with its asset and location descriptions.
    /// </summary>
    public class WorkOrderSummary : QuaralinModelBase
    {
        public string asm_c_location { get; set; }
        public string lom_c_description { get; set; }
        public string wom_c_location { get; set; }
        public Guid wom_u_row_id { get; set; }
        public string wom_c_description { get; set; }
        public string wom_c_details { get; set; }
        public Guid? wom_u_rom_u_row_id { get; set; }
        public string wom_c_work_type { get; set; }
        public string wom_d_date_due { get; set; }
        public string wom_c_wo_status { get; set; }
        public int wom_i_activity_minutes { get; set; }
        public int wom_i_activity_seconds_calculated { get; set; }

        /// <summary>
        /// The location of the work: its location, else its asset's, else the location typed in.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public string Location
        {
            get
            {
                if (!string.IsNullOrEmpty(lom_c_description))
                {
                    return lom_c_description;
                }
                // An empty string counts the same as null here. With lom_c_description "" and
                // asm_c_location "B2" the result is "B2"; with both empty it is wom_c_location,
                // which may itself be null.
                return string.IsNullOrEmpty(asm_c_location) ? wom_c_location : asm_c_location;
            }
        }

        [Ignore]
        [JsonIgnore]
        public string WorkTypeIcon
        {
            get { return WorkOrderDisplay.WorkTypeIcon(wom_c_work_type); }
        }

        [Ignore]
        [JsonIgnore]
        public string TintColor
        {
            // The due date goes in as the stored text, not as a DateTime, together with the
            // status.
            get { return WorkOrderDisplay.TintColor(wom_d_date_due, wom_c_wo_status); }
        }

        [Ignore]
        [JsonIgnore]
        public string TimeWorkedDisplay
        {
            // Passes both the stored minute count and the calculated seconds count;
            // WorkOrderDisplay.TimeWorked decides how they combine.
            get { return WorkOrderDisplay.TimeWorked(wom_i_activity_minutes, wom_i_activity_seconds_calculated); }
        }
    }
}
