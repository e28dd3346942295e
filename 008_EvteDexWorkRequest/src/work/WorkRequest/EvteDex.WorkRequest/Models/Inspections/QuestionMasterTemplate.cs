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

        public Section()
        {
            
        }

        public async Task<int> CreateQuestions(Guid txid, Guid ihm_u_row_id, IDBAsyncConnection cn)
        {
            int ret = 0;

            try {
                // See if any questions already exist
                var details = await cn.QueryAsync<InspectionDetailEx>("select * from inspectiondetail where ind_u_ins_u_row_id = ?", _section.ins_u_row_id);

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
                    detail.ind_u_ins_u_row_id = _section.ins_u_row_id;
                    detail.ind_u_row_id = InspectionDetail.CreateRowId(ihm_u_row_id, SectionNumber, iqm.QuestionNumber);
                    detail.ind_b_synched = false;
                    detail.ind_i_sort_order = iqm.QuestionNumber;
                    detail.iqm_c_Help = iqm.iqm_c_Help; 
                    detail.iqm_b_allow_na = iqm.iqm_b_allow_na;
                    await detail.Save(cn);
                    var qst = new Question();

                    await InspectionQuestionOption.SaveFromTemplate(cn, txid, iqm.iqm_u_row_id, detail.ind_u_row_id);

                    Questions.Add(qst);
                }

                ret = iqmList.Count;

            } catch (Exception ex) {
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

        public Section ShallowClone(List<Question> questions)
        {
            return new Section() {
                SectionNumber = SectionNumber,
                _section = _section,
                Inspection = Inspection,
                _questions = _questions
            };
        }

        async Task<List<InspectionDetailEx>> LoadQuestionTemplates(IDBAsyncConnection cn)
        {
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
                var qst = new Question();

                var added = await qst.Load(inspectionHistoryId, this.Inspection, this, iqm, cn);

                if (added)
                    cnt++;

            }

            if (cnt > 0)
                SectionNumber = _questions[0].SectionNumber;

            return cnt;
        }
    }
}
