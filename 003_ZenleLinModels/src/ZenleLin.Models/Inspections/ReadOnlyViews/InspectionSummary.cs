/*
 * Read-only summary of one inspection run with two computed display strings: an estimated duration
 * and answered-question progress.
 */
using System;

namespace ZenleLin.Models.Inspections.ReadOnlyViews
{
    public class InspectionSummary : QuaralinModelBase
    {
        public InspectionSummary()
        {
        }

        public Guid ihm_u_row_id { get; set; }

        public Guid inm_u_row_id { get; set; }

        public string inm_c_description { get; set; }

        public Int32 nQuestionCount { get; set; }

        public Int32 AnsweredCount { get; set; }

        public string ihm_c_inspection_status { get; set; }

        public string inm_c_inspectionid { get; set; }

        public Int32 inm_i_est_time_hours { get; set; }

        public Int32 inm_i_est_time_minutes { get; set; }

        /// <summary>
        /// D2 pads each part to at least two digits: 1 hour and 5 minutes give "01:05", while 120
        /// hours stays "120".
        /// </summary>
        public string EstimatedDuration
        {
            get
            {
                return String.Format("{0}:{1}",
                    this.inm_i_est_time_hours.ToString("D2"),
                    this.inm_i_est_time_minutes.ToString("D2"));
            }
        }

        public string QuestionsAnsweredStatus
        {
            get
            {
                // Returns a message instead of dividing when there are no questions, so no
                // division by zero occurs.
                if (this.nQuestionCount == 0)
                {
                    return ("Invalid Inspection, Contact Technical Support");
                }
                else
                {
                    // The percentage is computed in float and rounded by {2:0.}: 1 of 3 gives
                    // 33.33 and shows "1/3 - (33%)", and 2 of 3 gives 66.67 and shows "67%".
                    return (String.Format(String.Format("{0}/{1} - ({2:0.}%)",
                                                        this.AnsweredCount,
                                                        this.nQuestionCount,
                                                        (this.AnsweredCount * 100f) / this.nQuestionCount)));
                }
            }
        }
    }
}
