/*
 * Pairs a section index with a question index to locate one inspection question.
 */
namespace EvteDex.WorkRequest.Models.Inspections
{
    public class InspectionIndexPath
    {
        public InspectionIndexPath()
        {
        }

        public int Section { get; set; }

        public int Question { get; set; }

        /// <summary>
        /// Stores the row argument as Question, so a row and section pair maps directly.
        /// </summary>
        public static InspectionIndexPath FromRowSection(int row, int section)
        {
            return new InspectionIndexPath { Question = row, Section = section };
        }
    }
}
