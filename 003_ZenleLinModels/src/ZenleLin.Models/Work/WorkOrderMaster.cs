/*
 * A work order row, keyed by wom_u_row_id, whose public columns are stored by SQLite and
 * serialized by Json.NET, with display values derived from them for list rows. The related asset
 * and location records and the classification text live in fields set only through the Set
 * methods. Those methods raise change notices for the display values that depend on them. Dates
 * are kept as strings and parsed only when shown. WorkOrderDisplay supplies the icon, colour and
 * time formatting, and Clean trims padded string properties.
 */
namespace ZenleLin.Models.Work
{
    using System;
    using System.Linq;
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using ZenleLin.Models.Assets;
    using ZenleLin.Models.Common;

    /// <summary>
    /// A work order (request, unscheduled work, round, ...): a local table, a REST body and an outbox payload.
    /// </summary>
    public class WorkOrderMaster : QuaralinModelBase
    {
        #region Fields

        /// <summary>
        /// Set only by SetAssetMaster and SetLocationMaster. They are not columns, so a row loaded
        /// from the database comes back with both null.
        /// </summary>
        private AssetMaster _asm;
        private LocationMaster _lom;
        private string _workOrderType;
        private string _classificationDescription;

        #endregion
        #region Constructor

        /// <summary>
        /// SQLite's new() constraint and Json.NET both need a public parameterless constructor to
        /// build rows.
        /// </summary>
        public WorkOrderMaster()
        {
        }

        #endregion
        #region Columns

        [PrimaryKey]
        public Guid wom_u_row_id { get; set; }
        public Guid? wom_u_asm_u_row_id { get; set; }
        public Guid? wom_u_lom_u_row_id { get; set; }
        public Guid? wom_u_rom_u_row_id { get; set; }
        public Guid? wom_u_usm_u_row_id { get; set; }
        public Guid? wom_u_sim_u_row_id { get; set; }
        public Guid? wom_u_hhm_u_row_id { get; set; }
        public string wom_u_wcm_u_row_id { get; set; }
        public string wom_c_description { get; set; }
        public string wom_c_details { get; set; }
        public string wom_c_work_type { get; set; }
        public string wom_c_wo_status { get; set; }
        public string wom_c_hh_wo_status { get; set; }
        public string wom_c_status { get; set; }
        public string wom_c_priority { get; set; }
        public string wom_c_notification_option { get; set; }
        public string wom_c_requester_name { get; set; }
        public string wom_c_requester_email { get; set; }
        public string wom_c_requester_phone { get; set; }
        public string wom_c_problem_location { get; set; }
        public string wom_c_create_user { get; set; }
        public string wom_c_last_mod_user { get; set; }
        public string wom_c_total_work_time { get; set; }
        public string wom_c_work_notes { get; set; }
        public string wom_c_cancel_reason { get; set; }
        public string wom_c_notes_for_requester { get; set; }
        /// <summary>
        /// Dates are text. Display code parses them with DateTime.TryParse and treats text that
        /// fails to parse as no date.
        /// </summary>
        public string wom_d_create_date { get; set; }
        public string wom_d_start_date { get; set; }
        public string wom_d_end_date { get; set; }
        public string wom_d_date_due { get; set; }
        public string wom_d_date_needed_by { get; set; }
        public string wom_d_last_mod_date { get; set; }
        /// <summary>
        /// Zero means no number yet: cWorkOrderNumber then gives an empty string and
        /// HasWorkOrderNumber gives false.
        /// </summary>
        public int wom_i_workordernum { get; set; }
        public int wom_i_activity_minutes { get; set; }
        public int wom_i_activity_seconds_calculated { get; set; }

        #endregion
        #region Related records

        [Ignore]
        [JsonIgnore]
        public AssetMaster ASM
        {
            get { return _asm; }
        }

        [Ignore]
        [JsonIgnore]
        public LocationMaster LOM
        {
            get { return _lom; }
        }

        public void SetAssetMaster(AssetMaster asm)
        {
            _asm = asm;
            RaisePropertyChanged(() => ASM);
        }

        public void SetLocationMaster(LocationMaster lom)
        {
            _lom = lom;
            // With null the field is cleared, but lom_c_description keeps its earlier text, which
            // LocationDescription then still shows.
            if (lom != null)
            {
                lom_c_description = lom.lom_c_description;
            }
            RaisePropertyChanged(() => LOM);
            // LocationDescription reads both values set above, so it is notified too; its alias
            // cLocationDescription gets no notice of its own.
            RaisePropertyChanged(() => LocationDescription);
        }

        public void SetWorkClassificationMaster(string classificationDescription)
        {
            _classificationDescription = classificationDescription;
            RaisePropertyChanged(() => cWorkOrderClassificationDescription);
            // HasClassification derives from the same field, so it is notified as well.
            RaisePropertyChanged(() => HasClassification);
        }

        #endregion
        #region Display values

        /// <summary>
        /// Location description sent by the server with its work lists.
        /// </summary>
        [Ignore]
        public string lom_c_description { get; set; }

        /// <summary>
        /// Name of the person the work is assigned to, sent by the server with its work lists.
        /// </summary>
        [Ignore]
        public string cAssignedTo { get; set; }

        /// <summary>
        /// The placeholder row of an empty list.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public bool EmptyResult { get; set; }

        [Ignore]
        [JsonIgnore]
        public bool HasAsset
        {
            // Null and Guid.Empty both count as no asset.
            get { return wom_u_asm_u_row_id.HasValue && wom_u_asm_u_row_id.Value != Guid.Empty; }
        }

        [Ignore]
        [JsonIgnore]
        public bool HasLocation
        {
            get { return wom_u_lom_u_row_id.HasValue && wom_u_lom_u_row_id.Value != Guid.Empty; }
        }

        [Ignore]
        [JsonIgnore]
        public string cWorkOrderType
        {
            get { return _workOrderType; }
            set
            {
                _workOrderType = value;
                RaisePropertyChanged(() => cWorkOrderType);
                // HasWorkType is derived from this value, so it is notified along with it.
                RaisePropertyChanged(() => HasWorkType);
            }
        }

        [Ignore]
        [JsonIgnore]
        public string cWorkOrderNumber
        {
            get { return wom_i_workordernum > 0 ? wom_i_workordernum.ToString() : string.Empty; }
        }

        [Ignore]
        [JsonIgnore]
        public string cWorkOrderDueDate
        {
            get
            {
                DateTime due;
                // Uses the current culture's short date pattern; null or unparsable text gives an
                // empty string.
                return DateTime.TryParse(wom_d_date_due, out due) ? due.ToString("d") : string.Empty;
            }
        }

        [Ignore]
        [JsonIgnore]
        public string cWorkOrderClassificationDescription
        {
            get { return _classificationDescription; }
        }

        /// <summary>
        /// The location of the work: its location record, else the server's description, else the location typed in.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public string LocationDescription
        {
            get
            {
                if (_lom != null && !string.IsNullOrEmpty(_lom.lom_c_description))
                {
                    return _lom.lom_c_description;
                }
                // With no record and no server description, the typed problem location is shown.
                // An empty server description also falls through to it.
                return string.IsNullOrEmpty(lom_c_description) ? wom_c_problem_location : lom_c_description;
            }
        }

        [Ignore]
        [JsonIgnore]
        public string cLocationDescription
        {
            get { return LocationDescription; }
        }

        [Ignore]
        [JsonIgnore]
        public bool HasDescription
        {
            get { return !string.IsNullOrEmpty(wom_c_description); }
        }

        [Ignore]
        [JsonIgnore]
        public bool HasWorkOrderNumber
        {
            get { return wom_i_workordernum > 0; }
        }

        [Ignore]
        [JsonIgnore]
        public bool HasWorkType
        {
            get { return !string.IsNullOrEmpty(cWorkOrderType); }
        }

        [Ignore]
        [JsonIgnore]
        public bool HasStatus
        {
            get { return !string.IsNullOrEmpty(wom_c_wo_status); }
        }

        [Ignore]
        [JsonIgnore]
        public bool HasClassification
        {
            get { return !string.IsNullOrEmpty(_classificationDescription); }
        }

        [Ignore]
        [JsonIgnore]
        public string WorkTypeIcon
        {
            // For example, " WR " becomes "wr"; a blank value gives null.
            get { return WorkOrderDisplay.WorkTypeIcon(wom_c_work_type); }
        }

        [Ignore]
        [JsonIgnore]
        public string TintColor
        {
            // Compared with wom_c_wo_status, so only an exact "Completed" there keeps a past-due
            // order from turning red. An order due today is not past due.
            get { return WorkOrderDisplay.TintColor(wom_d_date_due, wom_c_wo_status); }
        }

        [Ignore]
        [JsonIgnore]
        public string TimeWorkedDisplay
        {
            // Entered minutes win when above zero: 125 minutes show "2:05". With 0 minutes and
            // 5,430 seconds, the 90 whole minutes show "1:30".
            get { return WorkOrderDisplay.TimeWorked(wom_i_activity_minutes, wom_i_activity_seconds_calculated); }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Trims the blanks the server pads its text columns with.
        /// </summary>
        public void Clean()
        {
            // Covers every public string property with a getter and a setter, including [Ignore]
            // ones such as lom_c_description and cAssignedTo. Getter-only properties such as
            // LocationDescription are skipped.
            foreach (var property in GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite))
            {
                var value = (string)property.GetValue(this);
                // Null and already trimmed values are left alone; an all-blank value becomes an
                // empty string.
                if (value != null && value != value.Trim())
                {
                    // Setting cWorkOrderType this way still runs its setter, which raises its
                    // change notices.
                    property.SetValue(this, value.Trim());
                }
            }
        }

        #endregion
    }
}
