/*
 * Groups an inspection's questions into numbered sections backed by database rows. Create checks
 * whether an inspection history already has detail rows for a section: if it does, the saved
 * questions are loaded; if not, questions are built from the section's detail rows joined to the
 * question master. CreateQuestions instead writes new detail rows and their options, then adds the
 * resulting questions. Add is the one place a question gets its back-reference and number, and the
 * count properties and ShallowClone all read the shared _questions list.
 */
using System;
using ZenleLin.Core.Database;
using ZenleLin.Models.Inspections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvteDex.WorkRequest.Models.Inspections
{
    public class QuestionMasterTemplate : InspectionQuestionMaster
    {
        public int QuestionNumber;

        public virtual string ind_u_row_id { get; set; }
    }

    public class Section
    {
        private InspectionSection _section;
        private List<Question> _questions;

        public Section(InspectionSection section)
        {
            _section = section;
            _questions = new List<Question>();
        }

        /// <summary>
        /// Leaves _section and _questions null; ShallowClone uses this constructor and sets both.
        /// </summary>
        public Section()
        {
            
        }

        /// <summary>
        /// The section of an inspection history: its questions are loaded where they were begun, else begun.
        /// </summary>
        public static async Task<Section> Create(InspectionSection row, InspectionHistoryMaster ihm, int index, IDBAsyncConnection cn)
        {
            var section = new Section(row) { SectionNumber = index };
            // Counts this history's detail rows that belong to this section, comparing ids
            // case-insensitively so ids stored in different letter case still match.
            var begun = await cn.ExecuteScalarAsync<int>(@"
select count(*)
  from InspectionHistoryDetail ihd
  join InspectionDetail ind on ind.ind_u_row_id = ihd.ihd_u_ind_u_row_id collate nocase
  where ihd_u_ihm_u_row_id = ? collate nocase and ind_u_ins_u_row_id = ? collate nocase", ihm.ihm_u_row_id, row.ins_u_row_id);

            // Any count above zero means the section was already begun, so its saved answers are
            // loaded rather than fresh questions being built.
            if (begun > 0)
            {
                await section.LoadQuestions(ihm.ihm_u_row_id, cn);
                return section;
            }

            foreach (var template in await section.LoadQuestionTemplates(cn))
            {
                section.Add(await Question.Create(ihm.ihm_u_row_id, ihm.ihm_u_row_id, template, cn));
            }
            return section;
        }

        /// <summary>
        /// Numbers questions by insertion order from 1, so the third question added gets 3. It
        /// always returns true, so LoadQuestions counts every question it loads.
        /// </summary>
        bool Add(Question qst)
        {
            qst.Section = this;
            _questions.Add(qst);
            qst.QuestionNumber = _questions.Count;
            return true;
        }

        public async Task<int> CreateQuestions(Guid txid, Guid ihm_u_row_id, IDBAsyncConnection cn)
        {
            int ret = 0;

            try {
                // See if any questions already exist
                var details = await cn.QueryAsync<InspectionDetailEx>("select * from inspectiondetail where ind_u_ins_u_row_id = ?", _section.ins_u_row_id);

                // If the section already has detail rows, nothing is created: a note goes to
                // sqllog and 0 is returned, so repeated calls add no duplicate rows.
                if (details.Count > 0) {
                    await cn.QueryAsync("insert into sqllog (sql) values (?)", "CreateQuestions already questions! ins_u_row_id:" + _section.ins_u_row_id + " Section:" + SectionNumber);
                    return 0;
                }

                var iqmList = await LoadQuestionTemplates(cn);

                foreach (var iqm in iqmList) {
                    var detail = new InspectionDetailEx();
                    detail.ins_u_row_id = _section.ins_u_row_id;
                    detail.iqm_u_row_id = iqm.iqm_u_row_id;
                    detail.ind_u_iqm_u_row_id = iqm.iqm_u_row_id;
                    detail.ind_u_wom_u_row_id = _section.wom_u_row_id;
                    detail.ind_u_ihm_u_row_id = ihm_u_row_id;
                    detail.ind_u_ins_u_row_id = Guid.Parse(_section.ins_u_row_id);
                    // The row id is derived from the history id, SectionNumber and question
                    // number, so SectionNumber must be set before this is called.
                    detail.ind_u_row_id = InspectionDetail.CreateRowId(ihm_u_row_id, SectionNumber, iqm.QuestionNumber);
                    detail.ind_b_synched = false;
                    detail.ind_i_sort_order = iqm.QuestionNumber;
                    detail.iqm_c_Help = iqm.iqm_c_Help; 
                    detail.iqm_b_allow_na = iqm.iqm_b_allow_na;
                    // The detail is saved before its options are copied, because SaveFromTemplate
                    // keys the options by detail.ind_u_row_id.
                    await detail.Save(cn);
                    var qst = await Question.Create(txid, ihm_u_row_id, detail, cn);

                    await InspectionQuestionOption.SaveFromTemplate(cn, txid, iqm.iqm_u_row_id, detail.ind_u_row_id);

                    Add(qst);
                }

                ret = iqmList.Count;

            } catch (Exception ex) {
                // Errors are logged and not rethrown. ret keeps 0 when the failure comes before it
                // is set, though rows saved before the failure stay in the database.
                cn.DBLogError(ex);
            }

            return ret;
        }

        public List<Question> Questions
        {
            get{ return _questions; }
        }

        public Inspection Inspection { get; set; }

        public int SectionNumber { get; set; }

        public int QuestionCount
        {
            get {
                return _questions.Count;
            }
        }

        public int AnsweredCount
        {
            get {
                // Each count scans the whole list again on every read.
                return _questions.Where(qst => qst.IsAnswered).Count();
            }
        }

        public int AnsweredOnServerCount
        {
            get {
                return _questions.Where(qst => qst.MustAnswerOnServer).Count();
            }
        }

        public int UnansweredCount
        {
            get {
                return _questions.Where(qst => qst.IsNotAnswered).Count();
            }
        }

        /// <summary>
        /// The clone shares _section and Inspection with this section and uses the given list
        /// itself as its questions. Because the list is not copied, later changes to it show in the
        /// clone.
        /// </summary>
        public Section ShallowClone(List<Question> questions)
        {
            return new Section() {
                SectionNumber = SectionNumber,
                _section = _section,
                Inspection = Inspection,
                _questions = questions
            };
        }

        async Task<List<InspectionDetailEx>> LoadQuestionTemplates(IDBAsyncConnection cn)
        {
            // Picks up question text, the N/A flag and help from the question master, ordered by
            // ind_i_sort_order so that Add numbers questions in that order.
            var sql = @"
select ind.*, iqm_c_question, iqm_b_allow_na, iqm_c_Help
  from InspectionQuestionMaster iqm
  join InspectionDetail ind on ind.ind_u_iqm_u_row_id = iqm.iqm_u_row_id
  where ind_u_ins_u_row_id = ? 
  order by ind_i_sort_order ";

            var list = await cn.QueryAsync<InspectionDetailEx>(sql, _section.ins_u_row_id);

            return list;
        }

        public async Task<int> LoadQuestions(Guid inspectionHistoryId, IDBAsyncConnection cn)
        {
            int cnt = 0;
            var tsk = LoadQuestionTemplates(cn);
            var list = await tsk;

            foreach (var iqm in list)
            {
                var qst = await Question.Load(inspectionHistoryId, iqm, cn);

                var added = Add(qst);

                if (added)
                    cnt++;

            }

            // SectionNumber is taken from the first loaded question, replacing the index set by
            // Create. When nothing is loaded it stays unchanged.
            if (cnt > 0)
                SectionNumber = _questions[0].SectionNumber;

            return cnt;
        }
    }
}
