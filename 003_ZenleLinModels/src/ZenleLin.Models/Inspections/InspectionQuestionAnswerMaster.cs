/*
 * Row model for an answer option of an inspection question, stored through SQLite.Net and keyed by
 * iqa_u_row_id. Flags mark range limits and follow-up actions, while limit and score are kept as
 * text.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inspections
{
    public class InspectionQuestionAnswerMaster : QuaralinModelBase
    {
        public InspectionQuestionAnswerMaster()
        {
        }

        [PrimaryKey]
        public Guid iqa_u_row_id { get; set; }

        public Guid iqa_u_iqm_u_row_id { get; set; }

        public string iqa_c_description { get; set; }

        public bool iqa_b_range_low { get; set; }

        public bool iqa_b_range_high { get; set; }

        /// <summary>
        /// Both are strings despite the names, so numeric comparison needs parsing first.
        /// </summary>
        public string iqa_i_range_limit { get; set; }

        public string iqa_i_score { get; set; }

        public Int32 iqa_i_sort_order { get; set; }

        public bool iqa_b_flag_as_parts_needed { get; set; }

        public bool iqa_b_generate_work_order { get; set; }

        public bool iqa_b_notes_required { get; set; }

        /// <summary>
        /// An Int32 flag rather than a bool.
        /// </summary>
        public Int32 bSelected { get; set; }
    }
}
