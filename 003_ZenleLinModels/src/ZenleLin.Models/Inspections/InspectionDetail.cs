using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Newtonsoft.Json;

namespace ZenleLin.Models.Inspections
{
    /// <summary>
    /// An Inspection detail model which is used to populate the question that will be 
    /// displayed in the ui.
    /// </summary>
    public class InspectionDetail : QuaralinModelBase
    {
        public InspectionDetail()
        {
        }
        // Load
        public Guid ins_u_inm_u_row_id { get; set; }

        public Guid ind_u_ins_u_row_id { get; set; }

        [PrimaryKey]
        public Guid ind_u_row_id { get; set; }

        // Load
        public Guid ind_u_iqm_u_row_id { get; set; }

        // Load
        public Int32 ins_i_sort_order { get; set; }

        // Load
        public Int32 ind_i_sort_order { get; set; }

        // Load
        public string iqt_c_type { get; set; }

        /// <summary>
        /// The row id of the detail of question questionNumber in section sectionNumber of inspection history ihm_u_row_id
        /// (the same numbers give the same id).
        /// </summary>
        public static Guid CreateRowId(Guid ihm_u_row_id, int sectionNumber, int questionNumber)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ihm_u_row_id + "." + sectionNumber + "." + questionNumber)));
            }
        }
    }
}
