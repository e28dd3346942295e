using System;
using System.Threading.Tasks;
using ZenleLin;
using ZenleLin.Core.Database;
using ZenleLin.Models.Inspections;

namespace EvteDex.WorkRequest.Models.Inspections
{
    /// <summary>
    /// An answer option of an inspection detail, taken from the answers of its question.
    /// </summary>
    public class InspectionQuestionOption
    {
        #region Properties

        public Guid iqo_u_row_id { get; set; }

        public Guid iqo_u_ind_u_row_id { get; set; }

        public Guid iqo_u_iqa_u_row_id { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Queues in transaction txid one option of detail ind_u_row_id for each answer of question iqm_u_row_id.
        /// </summary>
        public static async Task SaveFromTemplate(IDBAsyncConnection cn, Guid txid, Guid iqm_u_row_id, Guid ind_u_row_id)
        {
            var answers = await cn.QueryAsync<InspectionQuestionAnswerMaster>(
                "select * from InspectionQuestionAnswerMaster where iqa_u_iqm_u_row_id = ? collate nocase order by iqa_i_sort_order", iqm_u_row_id);
            foreach (var answer in answers)
            {
                await Repo.Outbox.AddToTransactionForInsert((int)OperationStage.Collection, txid,
                    new InspectionQuestionOption { iqo_u_row_id = Guid.NewGuid(), iqo_u_ind_u_row_id = ind_u_row_id, iqo_u_iqa_u_row_id = answer.iqa_u_row_id });
            }
        }

        #endregion
    }
}
