namespace ZenleLin.Models.Work
{
    using System;

    /// <summary>
    /// Display values shared by the work order models.
    /// </summary>
    internal static class WorkOrderDisplay
    {
        #region Constants

        private const string STR_TINT = "#00addd";          // the app's tint colour
        private const string STR_TINT_PAST_DUE = "#d0021b";
        private const string STR_STATUS_COMPLETED = "Completed";

        #endregion
        #region Methods

        /// <summary>
        /// The image of a work type is named by its code (wr, wu, pm, rs, ru, si, wi).
        /// </summary>
        public static string WorkTypeIcon(string workType)
        {
            return string.IsNullOrWhiteSpace(workType) ? null : workType.Trim().ToLower();
        }

        /// <summary>
        /// Work past its due date and not completed is shown red, the rest in the tint colour.
        /// </summary>
        public static string TintColor(string dateDue, string status)
        {
            DateTime due;
            if (DateTime.TryParse(dateDue, out due) && due.Date < DateTime.Today && status != STR_STATUS_COMPLETED)
            {
                return STR_TINT_PAST_DUE;
            }
            return STR_TINT;
        }

        /// <summary>
        /// Time worked as h:mm: the minutes entered, else the seconds timed.
        /// </summary>
        public static string TimeWorked(int minutes, int secondsCalculated)
        {
            var total = minutes > 0 ? minutes : secondsCalculated / 60;
            return string.Format("{0}:{1:00}", total / 60, total % 60);
        }

        #endregion
    }
}
