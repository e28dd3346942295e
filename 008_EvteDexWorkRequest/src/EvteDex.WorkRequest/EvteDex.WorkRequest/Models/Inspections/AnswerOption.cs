/*
 * Wraps an inspection answer template so it can be shown and picked as one option of a question,
 * and records the choice as a history answer. Most properties read straight through to the
 * template, so they need a template to be set, which only the two argument constructors do. Save
 * turns the option into a new history answer row linked to a history detail and queues that row in
 * the outbox.
 */
using System;
using ZenleLin.Core.Database;
using ZenleLin.Models.Inspections;
using System.Threading.Tasks;
using static ZenleLin.Repo;
using System.ComponentModel;

namespace EvteDex.WorkRequest.Models.Inspections
{
	public class AnswerOption : InspectionHistoryAnswer
    {
		private InspectionQuestionAnswerMaster _answerTemplate;

		public Question Question {get;set;}

        public bool TogglesCheckMark { get; set; }

        public bool ShowAnswerOnRow { get; set; }

        /// <summary>
        /// Options built from a stored template are real (not virtual) and toggle the check mark.
        /// </summary>
        public AnswerOption(InspectionQuestionAnswerMaster answerTemplate)
        {
            _answerTemplate = answerTemplate;
            IsVirtual = false;
            TogglesCheckMark = true;
            ShowAnswerOnRow = true;
        }

        /// <summary>
        /// Virtual options get a blank template that holds only the description, so the template's
        /// other values are its defaults and TogglesCheckMark stays false.
        /// </summary>
        public AnswerOption(string description, string key)
        {
            IsVirtual = true;
            Key = key;
            ShowAnswerOnRow = true;
            _answerTemplate = new InspectionQuestionAnswerMaster();
            _answerTemplate.iqa_c_description = description;
        }

        public AnswerOption()
        {
            
        }

		public string AnswerGuid { get; private set; }

		public int AnswerId { get; private set; }

		public string Key { get; private set; }

		public string Description
		{
			get { return _answerTemplate.iqa_c_description; }
		}

		public string AnswerValue { get; set; }

        public bool IsVirtual { get; private set; }

		public bool RangeHigh
		{
			get { return _answerTemplate.iqa_b_range_high; }
		}

		public bool RangeLow
		{
			get { return _answerTemplate.iqa_b_range_low; }
		}

		public double RangeLimit
		{
			get { return Convert.ToDouble(_answerTemplate.iqa_i_range_limit); }
		}

        public int Score {
            get { return Convert.ToInt32(_answerTemplate.iqa_i_score); }
        }

		public int SortOrder
		{
			get { return _answerTemplate.iqa_i_sort_order; }
		}

		public bool Selected
		{
			// Selection is kept as an integer flag on the template, and any nonzero value reads as
			// selected.
			get
			{
				return _answerTemplate.bSelected != 0;
			}
			set
			{
				// After the parameterless constructor there is no template, so setting does
				// nothing and raises no change notice.
				if (_answerTemplate == null)
				{
					return;
				}
				_answerTemplate.bSelected = (value ? 1 : 0);
				RaisePropertyChanged(() => Selected);
			}
		}

		public bool NotesRequired
		{
			get { return _answerTemplate.iqa_b_notes_required; }
		}

		public bool PartsNeeded
		{
            get { return false; }
		}

        public bool GenerateWorkOrder { get { return _answerTemplate.iqa_b_generate_work_order; } }

		public Guid AnswerOptionId
		{
			get { return _answerTemplate.iqa_u_row_id; }
		}

        /// <summary>
        /// Inserts a fresh history answer with a new row id, not this object, then adds it to the
        /// outbox only after the insert has finished.
        /// </summary>
        public async Task Save(Guid iha_u_ihd_u_row_id, IDBAsyncConnection cn)
        {
            var answer = new InspectionHistoryAnswer();
			answer.iha_u_iqa_u_row_id = _answerTemplate.iqa_u_row_id;
			answer.iha_u_row_id = Guid.NewGuid();
            answer.iha_u_ihd_u_row_id = iha_u_ihd_u_row_id;
			await cn.InsertAsync(answer);
			await Outbox.AddForInsert(0, answer, false);
        }
    }
}
