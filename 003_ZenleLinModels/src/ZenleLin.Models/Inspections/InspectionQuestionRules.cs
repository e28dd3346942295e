/*
 * Empty subclass of QuaralinModelBase that adds no members of its own.
 */
namespace ZenleLin.Models.Inspections
{
    public class InspectionQuestionRules : QuaralinModelBase
    {
        public InspectionQuestionRules()
        {
        }
    }
}
