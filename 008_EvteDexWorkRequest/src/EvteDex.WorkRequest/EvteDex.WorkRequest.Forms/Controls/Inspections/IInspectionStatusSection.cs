/*
 * Contract for a progress section that reports the current question, a numeric completion
 * percentage and a text form of that progress.
 */
using ZenleLin.Core.Controls;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;

namespace EvteDex.WorkRequest.Controls
{
    public interface IInspectionStatusSection : IQuaralinCustomControl
    {
        string CurrentQuestionDisplay { get; set; }

        double PercentComplete { get; set; }

        string ProgressDisplay { get; set; }
    }
}
