/*
 * Row model for an inspection section stored through SQLite.Net with a string key. Unlike most
 * models here, it does not derive from QuaralinModelBase.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inspections
{
    public class InspectionSection
    {
        public InspectionSection()
        {
        }

        // Load
        public string ins_u_inm_u_row_id { get; set; }

        [PrimaryKey]
        public string ins_u_row_id { get; set; }

        // Load
        public Int32 ins_i_sort_order { get; set; }

        // Load
        public string ins_c_sectiongroup { get; set; }

        // Load
        public string ins_c_description { get; set; }

        // Load
        public Int32 nquestioncount { get; set; }

        /// <summary>
        /// Null when the section has no work order link.
        /// </summary>
        public Guid? wom_u_row_id { get; set; }
    }
}
