using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Core.Models;
using ZenleLin.Models.Inspections;
using static ZenleLin.Repo;
using ZenleLin.Services.Images;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using EvteDex.WorkRequest.Resources;
using ZenleLin.Core.DeviceServices;
#if !__IOS__
#endif
#if __SILVERLIGHT__
using System.Windows.Resources;
#endif

namespace EvteDex.WorkRequest.Models.Inspections
{
    public class Question : InspectionDetail
    {
        private bool _isDirty = false;

        public const string STR_CAMERA = "IMAGE_TYPE_CAMERA";
        public const string STR_LIBRARY = "IMAGE_TYPE_LIBRARY";
        const string STR_ANSWERED = "X";
        const string STR_ANSWER_ON_SERVER = "W";

        const string AnswerTypeDate = "D";
        const string AnswerTypeYesNo = "Y";
        const string AnswerTypeFile = "FI";
        const string AnswerTypeMultiple = "M";
        const string AnswerTypeNumber = "N";
        const string AnswerTypeOk = "O";
        const string AnswerTypePhoto = "PH";
        const string AnswerTypeRange = "R";
        const string AnswerTypeSignature = "SI";
        const string AnswerTypeSingle = "S";
        const string AnswerTypeText = "T";
        const string AnswerTypeTrueFalse = "F";

        public enum QuestionTypes
        {
            Date,
            YesNo,
            File,
            Multiple,
            Number,
            OK,
            Photo,
            Range,
            Signature,
            Single,
            Text,
            TrueFalse
        };

        public enum AnswerStatusTypes
        {
            Answered,
            AnswerOnServer,
            NotAnswered,
            AnsweredMissingRequiredNotes
        };

        private InspectionDetailEx _inspectionDetail;
        private InspectionHistoryDetail _answer;
        private ObservableCollection<AnswerOption> _answers = new ObservableCollection<AnswerOption>();
        private IQuaralinPicture _photo;
        private IQuaralinPicture _signatureImage;
        private string _photoCaption;


        public static async Task<Question> Create(Guid txid, Guid ihm_u_row_id, InspectionDetailEx inspectionDetail,
                                                  IDBAsyncConnection cn = null)
        {
            var q = new Question();
            q._inspectionDetail = inspectionDetail;
            q._answer = new InspectionHistoryDetail();
            q._answer.ihd_u_row_id = System.Guid.NewGuid();
            q._answer.ihd_d_last_action_datetime = DateTime.Now;
            q._answer.ihd_c_last_mod_user = AppContext.Current.User.UserName;
            q._answer.ihd_d_last_mod_date = DateTime.Now;
            q._answer.ihd_c_create_user = AppContext.Current.User.UserName;
            q._answer.ihd_d_create_date = DateTime.Now;
            q._answer.ihd_u_ihm_u_row_id = ihm_u_row_id;
            q._answer.ihd_u_ind_u_row_id = inspectionDetail.ind_u_row_id;
            q._answer.ihd_c_status = "A";
            q._answer.ihd_c_answered_status = null;
            if (cn == null) cn = Db.Connection;
            await cn.InsertAsync(q._answer);
            await Outbox.AddToTransactionForInsert((int) OperationStage.Collection, txid, q._answer);
            await q.LoadAnswerOptions(cn);
            return q;
        }

        /// <summary>
        /// For Multiple select, just toggle the state, for single select toggle and untoggle all others
        /// </summary>
        /// <param name="selectedAnswer"></param>
        internal void SetSelectedAnswer(AnswerOption selectedAnswer)
        {
            if (this.QuestionType == QuestionTypes.Multiple)
            {
                selectedAnswer.Selected = !selectedAnswer.Selected;
            }
            else
            {
                bool selected = selectedAnswer.Selected;
                foreach (var answer in Answers)
                {
                    answer.Selected = false;
                }

                selectedAnswer.Selected = !selected;

                if (selectedAnswer.Selected)
                    _answer.ihd_c_answer = selectedAnswer.Description;
                else
                    _answer.ihd_c_answer = string.Empty;

            }
            _isDirty = true;
        }

        public bool IsDirty { get { return _isDirty; } }

        /// <summary>
        /// Gets or sets the section.
        /// </summary>
        /// <value>The section.</value>
        public Section Section { get; set; }

        /// <summary>
        /// Gets or sets the question number.
        /// </summary>
        /// <value>The question number.</value>
        public int QuestionNumber { get; set; }

        /// <summary>
        /// Gets the number of the section the question is in.
        /// </summary>
        public int SectionNumber { get { return Section.SectionNumber; } }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Question"/> should skip
        /// </summary>
        /// <value><c>true</c> if should skip; otherwise, <c>false</c>.</value>
        public bool ShouldSkip
        {
            get
            {
                return _answer.ihd_c_status == "S";
            }
        }

        /// <summary>
        /// Gets the question number with section number pre-pended if there is more than one sections.
        /// </summary>
        /// <value>The question number text.</value>
        public string QuestionNumberText {
            get
            {
                if (Section.Inspection.Sections.Count > 1)
                    return string.Format("{0}.{1}.", Section.SectionNumber + 1, QuestionNumber);
                else
                    return string.Format("{0}.", QuestionNumber);
            }
        }

        public bool IsDisabled
        {
            get
            {
                return _answer.ihd_c_status == "S";
            }
        }

        public QuestionTypes QuestionType
        {
            get
            {
                switch (_inspectionDetail.iqt_c_type)
                {
                    case Question.AnswerTypeDate:
                        return QuestionTypes.Date;
                    case Question.AnswerTypeFile:
                        return QuestionTypes.File;
                    case Question.AnswerTypeMultiple:
                        return QuestionTypes.Multiple;
                    case Question.AnswerTypeNumber:
                        return QuestionTypes.Number;
                    case Question.AnswerTypeOk:
                        return QuestionTypes.OK;
                    case Question.AnswerTypeYesNo:
                        return QuestionTypes.YesNo;
                    case Question.AnswerTypePhoto:
                        return QuestionTypes.Photo;
                    case Question.AnswerTypeRange:
                        return QuestionTypes.Range;
                    case Question.AnswerTypeSignature:
                        return QuestionTypes.Signature;
                    case Question.AnswerTypeSingle:
                        return QuestionTypes.Single;
                    case Question.AnswerTypeText:
                        return QuestionTypes.Text;
                    case Question.AnswerTypeTrueFalse:
                        return QuestionTypes.TrueFalse;
                    default:
                        throw new Exception("Unknown question type: " + _inspectionDetail.iqt_c_type);
                }
            }
        }

        /// <summary>
        /// Uploads the image bytes.
        /// </summary>
        /// <param name="picture">The picture.</param>
        /// <returns></returns>
        public async Task<bool> UploadImageBytes(IQuaralinPicture picture)
        {
            var result = await ImageServices.UploadImage(picture, "ihd", _answer.ihd_u_row_id);
            return result;
		}

		public async Task<IQuaralinPicture> DownloadPicture()
		{
			var result = await ImageServices.DownloadImage("ihd", _answer.ihd_u_row_id, true);
			return result;
		}

        public bool IsAnswered
        {
            get
            {
                if (_answer.ihd_c_answered_status == null)
                    return false;
                return _answer.ihd_c_answered_status.ToUpper() == Question.STR_ANSWERED;
            }
        }

        public bool IsNotAnswered
        {
            get
            {
                if (_answer.ihd_c_answered_status == null)
                    return true;
                return _answer.ihd_c_answered_status.ToUpper() != Question.STR_ANSWERED;
            }
        }

        public bool MustAnswerOnServer
        {
            get
            {
                if (_answer.ihd_c_answered_status == null)
                    return false;
                return _answer.ihd_c_answered_status.ToUpper() == Question.STR_ANSWER_ON_SERVER;
            }
        }

        public AnswerStatusTypes AnswerStatus
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_answer.ihd_c_answered_status))
                {
                    if (!string.IsNullOrEmpty(_answer.ihd_c_answer) && string.IsNullOrEmpty(_answer.ihd_c_notes) && AreNotesRequired)
                        return AnswerStatusTypes.AnsweredMissingRequiredNotes;
                    else
                        return AnswerStatusTypes.NotAnswered;
                }

                switch (_answer.ihd_c_answered_status.ToUpper())
                {
                    case STR_ANSWERED:
                        return AnswerStatusTypes.Answered;
                    case STR_ANSWER_ON_SERVER:
                        return AnswerStatusTypes.AnswerOnServer;
                    default:
                        throw new Exception("Unknown Answer Type: " + _answer.ihd_c_answered_status);
                }
            }
            set
            {
                if (AnswerStatus != value)
                {
                    _isDirty = true;

                    _answer.ihd_d_last_action_datetime = DateTime.Now;

                    switch (value)
                    {
                        case AnswerStatusTypes.AnswerOnServer:
                            _answer.ihd_c_answered_status = STR_ANSWER_ON_SERVER;
                            break;
                        case AnswerStatusTypes.Answered:
                            _answer.ihd_c_answered_status = STR_ANSWERED;
                            break;
                        case AnswerStatusTypes.AnsweredMissingRequiredNotes:
                            _answer.ihd_c_answered_status = null;
                            break;
                        case AnswerStatusTypes.NotAnswered:
                            AnswerText = null;
                            foreach(AnswerOption answer in _answers)
                            {
                                answer.Selected = false;
                            }
                            _answer.ihd_c_answered_status = null;
                            break;
                    }
                }
                RaisePropertyChanged(() => AnswerStatus);
                RaisePropertyChanged(() => IsAnswered);
            }
        }

        /// <summary>
        /// Gets the last updated.
        /// </summary>
        /// <value>The last updated.</value>
        public DateTime LastUpdated
        {
            get { return _answer.ihd_d_last_action_datetime; }
        }

        /// <summary>
        /// Gets the answers.
        /// </summary>
        /// <value>The answers.</value>
        public ObservableCollection<AnswerOption> Answers
        {
            get
            {
                return _answers;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show required notes warning].
        /// </summary>
        /// <value><c>true</c> if [show required notes warning]; otherwise, <c>false</c>.</value>
        public bool ShowRequiredNotesWarning
        {
            get
            {
                return AreNotesRequired && string.IsNullOrEmpty(Notes) ? true : false;
            }
        }

        public IQuaralinPicture Photo
        {
            get { return _photo; }
            set { Set(ref _photo, value); }
        }

        public IQuaralinPicture SignatureImage
        {
            get { return _signatureImage; }
            set { Set(ref _signatureImage, value); }
        }

        public string PhotoCaption
        {
            get { return _photoCaption; }
            set { _photoCaption = value; }
        }

        public bool AreNotesRequired
        {
            get
            {
                int count = Answers.Where(ans => ans.Selected == true && ans.NotesRequired == true).Count();
                return count > 0;
            }
        }

        public bool IsPartsNeeded
        {
            get
            {
                int count = Answers.Where(ans => ans.Selected == true && ans.PartsNeeded == true).Count();
                return count > 0;
            }
        }

        public string QuestionText
        {
            get { return _inspectionDetail.iqm_c_question; }
        }

        public string Help
        {
            get { return _inspectionDetail.iqm_c_Help; }
        }

        public bool HasHelp
        {
            get
            {
                return !string.IsNullOrEmpty(Help);
            }
        }

        public bool HasNotes
        {
            get
            {
                return !string.IsNullOrEmpty(Notes);
            }
        }

        public bool AllowNA
        {
            get { return _inspectionDetail.iqm_b_allow_na; }
        }

        public bool IsNAed
        {
            get
            {
                return AnswerStatus == AnswerStatusTypes.Answered &&
                       this.Answers.Where(ans => ans.Selected == true).Count() == 0 &&
                       this.AnswerText == "N/A" &&
                       SignatureImage == null &&
                       Photo == null;
            }
            set
            {
                if (IsNAed != value)
                {
                    AnswerStatus = value ? AnswerStatusTypes.Answered : AnswerStatusTypes.NotAnswered;
                    if (value)
                    {
                        foreach (AnswerOption answer in this.Answers)
                        {
                            answer.Selected = false;
                        }
                        AnswerText = "N/A";
                        SignatureImage = null;
                        Photo = null;
                        _answer.ihd_m_image = null;
                    }
                    else
                        AnswerText = string.Empty;
                }
            }
        }

        public string AnswerText
        {
            get { return _answer.ihd_c_answer; }
            set
            {
                if (value != _answer.ihd_c_answer)
                {
                    _isDirty = true;
                    _answer.ihd_c_answer = value;
                    _answer.ihd_d_last_action_datetime = DateTime.Now;
                }
            }
        }

        public string Notes
        {
            get
            {
                return _answer.ihd_c_notes;
            }
            set
            {
                if (value != _answer.ihd_c_notes)
                {
                    _isDirty = true;
                    _answer.ihd_c_notes = value;
                    _answer.ihd_d_last_action_datetime = DateTime.Now;
                }
            }
        }

        public string PartsNotes
        {
            get
            {
                return string.Empty;
            }
            set
            {
                if (value != string.Empty)
                {
                    _isDirty = true;
                }
            }
        }



        /// <summary>
        /// Loads the answer options.
        /// </summary>
        private async Task LoadAnswerOptions(IDBAsyncConnection cn)
        {
            _answers = new ObservableCollection<AnswerOption>();

            switch (QuestionType)
            {
                case QuestionTypes.OK:
                    var ok = new AnswerOption(LanguageResources.InspectionsQstOk, QuestionType.ToString());
                    ok.Selected = !string.IsNullOrEmpty(_answer.ihd_c_answer) && _answer.ihd_c_answer.ToLower() == "ok";
                    _answers.Add(ok);
                    break;
                case QuestionTypes.Photo:
                     
                    AnswerOption photoAnswer;

                    photoAnswer = new AnswerOption(LanguageResources.InspectionsQstPixCamera, STR_CAMERA);
                    photoAnswer.TogglesCheckMark = false;
                    photoAnswer.Question = this;
                    _answers.Add(photoAnswer);

                    photoAnswer = new AnswerOption(LanguageResources.InspectionsQstPixLibrary, STR_LIBRARY);
                    photoAnswer.TogglesCheckMark = false;
                    photoAnswer.Question = this;
                    _answers.Add(photoAnswer);
           
                    
                    break;
                case QuestionTypes.Date:
                    var dateAnswer = new AnswerOption(LanguageResources.InspectionsQstDate, QuestionType.ToString());
                    dateAnswer.TogglesCheckMark = false;
                    dateAnswer.ShowAnswerOnRow = true;
                    dateAnswer.AnswerValue = _answer.ihd_c_answer;
                    dateAnswer.Question = this;
                    _answers.Add(dateAnswer);
                    break;
                default:
                    List<InspectionQuestionAnswerMaster> answers = await cn.QueryAsync<InspectionQuestionAnswerMaster>(
                        "select * from InspectionQuestionAnswerMaster where iqa_u_iqm_u_row_id = ? collate nocase order by iqa_i_sort_order",
                         this._inspectionDetail.ind_u_iqm_u_row_id);
                    foreach (InspectionQuestionAnswerMaster answer in answers)
                    {
                        _answers.Add(new AnswerOption(answer) {Question = this });
                    }
                    break;
            }
        }

        /// <summary>
        /// Loads the current answers.
        /// </summary>
        private async Task LoadCurrentAnswers(IDBAsyncConnection cn)
        {
            List<InspectionHistoryAnswer> answers = await cn.QueryAsync<InspectionHistoryAnswer>(
            "select * from InspectionHistoryAnswer where iha_u_ihd_u_row_id = ? collate nocase", this._answer.ihd_u_row_id);
            foreach (InspectionHistoryAnswer currentAnswer in answers)
            {
                var selectedAnswer = _answers.Where(ans => ans.AnswerOptionId == currentAnswer.iha_u_iqa_u_row_id).FirstOrDefault();
                if (selectedAnswer != null)
                    selectedAnswer.Selected = true;
            }
        }

        public static async Task<Question> Load(Guid ihm_u_row_id, InspectionDetailEx template, IDBAsyncConnection cn)
        {
            var q = new Question();
            q._inspectionDetail = template;

            var answers = await cn.QueryAsync<InspectionHistoryDetail>(@"
						select  * 
						  from  InspectionHistoryDetail
						  where ihd_u_ihm_u_row_id = ? collate nocase 
						    and ihd_u_ind_u_row_id = ? collate nocase", ihm_u_row_id, template.ind_u_row_id);

            q._answer = answers.FirstOrDefault();

            if (q._answer == null)
            {
                await ZenleLin.Repo.System.AddExceptionAsync(
                    "Could not load IHD",
                    string.Format("ihm_u_row_id = {0}, ind_u_row_id = {1}", ihm_u_row_id, template.ind_u_row_id));

                throw new Exception(
                    "Could not load Inspection\r\n"
                    + string.Format("ihm_u_row_id = {0}, ind_u_row_id = {1}", ihm_u_row_id, template.ind_u_row_id)
                    + "\r\n" + "Please contact support@vendor.example");
            }

            await q.LoadAnswerOptions(cn);
            await q.LoadCurrentAnswers(cn);

            return q;
        }


        public string AboveRangeMessage
        {
            get
            {
                AnswerOption answer = _answers.Where(ans => ans.RangeHigh == true).FirstOrDefault();
                if (answer == null)
                    throw new Exception("Could not find high value for range.");
                return answer.Description;
            }
        }

        public string BelowRangeMessage
        {
            get
            {
                AnswerOption answer = _answers.Where(ans => ans.RangeLow == true).FirstOrDefault();
                if (answer == null)
                    throw new Exception("Could not find low value for range.");
                return answer.Description;
            }
        }

        public double UpperRange
        {
            get
            {
                var answer = _answers.Where(ans => ans.RangeHigh == true).FirstOrDefault();
                if (answer == null)
                    throw new Exception("Could not find high value for range.");
                return answer.RangeLimit;
            }
        }

        public double LowerRange
        {
            get
            {
                var answer = _answers.Where(ans => ans.RangeLow == true).FirstOrDefault();
                if (answer == null)
                    throw new Exception("Could not find low value for range.");
                return answer.RangeLimit;
            }
        }

        public async Task<bool> Save(IDBAsyncConnection cn = null)
        {

            if (cn == null)
                cn = Db.Connection;

            // an answer given (with the notes it requires) marks the question answered
            if (IsNotAnswered && !MustAnswerOnServer && (!string.IsNullOrEmpty(AnswerText) || _answers.Any(ans => ans.Selected)) && !ShowRequiredNotesWarning)
                _answer.ihd_c_answered_status = STR_ANSWERED;

            int rowsSaved = await cn.UpdateAsync(_answer);
            if (rowsSaved <= 0)
            {
                return false;
            }
            List<InspectionHistoryAnswer> existingAnswersSelected = await cn.QueryAsync<InspectionHistoryAnswer>(
                "select * from InspectionHistoryAnswer where iha_u_ihd_u_row_id = ? collate nocase",
                 this._answer.ihd_u_row_id);
            IEnumerable<AnswerOption> selectedAnswers = _answers.Where(ans => ans.Selected == true);
            foreach (AnswerOption selectedAnswer in selectedAnswers)
            {
                InspectionHistoryAnswer existingAnswer = existingAnswersSelected.Where(ans => ans.iha_u_iqa_u_row_id == selectedAnswer.AnswerOptionId).FirstOrDefault();
                if (existingAnswer != null)
                {
                    existingAnswersSelected.Remove(existingAnswer);
                    continue;
                }
                var newAnswer = new InspectionHistoryAnswer
                {
                    iha_u_row_id = Guid.NewGuid(),
                    iha_c_status = "A",

                    iha_d_last_action_datetime = DateTime.Now,
                    iha_c_last_mod_user = ZenleLin.Core.Models.AppContext.Current.User.UserName,
                    iha_d_last_mod_date = DateTime.Now,
                    iha_c_create_user = ZenleLin.Core.Models.AppContext.Current.User.UserName,
                    iha_d_create_date = DateTime.Now,

                    iha_u_ihd_u_row_id = _answer.ihd_u_row_id,
                    iha_u_iqa_u_row_id = selectedAnswer.AnswerOptionId
                };

                await cn.InsertAsync(newAnswer);
                await Outbox.AddToTransactionForInsert((int)OperationStage.Collection, _answer.ihd_u_ihm_u_row_id,
                                                                  newAnswer);
            }
            foreach (InspectionHistoryAnswer oldSavedAnswer in existingAnswersSelected)
            {
                await Outbox.AddToTransactionForDelete((int)OperationStage.Collection, _answer.ihd_u_ihm_u_row_id, oldSavedAnswer);
                await cn.DeleteAsync(oldSavedAnswer);
            }
            await Outbox.AddToTransactionForUpdate((int)OperationStage.Collection, _answer.ihd_u_ihm_u_row_id, _answer);
            _isDirty = false;

            return true;
        }

    }
}
