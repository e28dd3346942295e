/*
 * Adds question text, N/A permission and help text to an inspection detail row, plus string and
 * Guid aliases for its key fields, and can insert the row's core columns into the InspectionDetail
 * table over an async connection.
 */
using System;
using System.Threading.Tasks;
using SQLite.Net.Attributes;
using ZenleLin.Core.Database;
using ZenleLin.Models.Inspections;

namespace EvteDex.WorkRequest.Models.Inspections
{
    public class InspectionDetailEx : InspectionDetail
    {
        public InspectionDetailEx()
        {

        }

        public string iqm_c_question { get; set; }
        public bool iqm_b_allow_na { get; set; }
        public string iqm_c_Help { get; set; }

        [Ignore]
        public string ins_u_row_id { get { return ind_u_ins_u_row_id.ToString(); } set { ind_u_ins_u_row_id = Guid.Parse(value); } }
        [Ignore]
        public Guid iqm_u_row_id { get { return ind_u_iqm_u_row_id; } set { ind_u_iqm_u_row_id = value; } }
        [Ignore]
        public int QuestionNumber { get { return ind_i_sort_order; } }
        public Guid? ind_u_wom_u_row_id { get; set; }
        public Guid ind_u_ihm_u_row_id { get; set; }
        public bool ind_b_synched { get; set; }

        /// <summary>
        /// Only the row id, the two parent keys, the sort order and the type are inserted, bound in
        /// order to the ? placeholders. The question, help, work-order, header and sync properties
        /// are not written.
        /// </summary>
        public Task<int> Save(IDBAsyncConnection cn)
        {
            return cn.ExecuteAsync(@"insert into InspectionDetail (ind_u_row_id, ind_u_ins_u_row_id, ind_u_iqm_u_row_id, ind_i_sort_order, iqt_c_type)
  values (?, ?, ?, ?, ?)", ind_u_row_id, ind_u_ins_u_row_id, ind_u_iqm_u_row_id, ind_i_sort_order, iqt_c_type);
        }
    }
}
