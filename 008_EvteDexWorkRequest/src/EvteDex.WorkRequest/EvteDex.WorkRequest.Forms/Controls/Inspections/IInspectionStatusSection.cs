using ZenleLin.Core.Controls;
using ZenleLin.Models.ListBoxes;
using ZenleLin.Models.Truck;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.Models.Inspections.Questions;

namespace EvteDex.WorkRequest.Controls
{
    public interface IInspectionStatusSection : IQuaralinCustomControl
    {
        string CurrentQuestionDisplay { get; set; }

        double PercentComplete { get; set; }

        string ProgressDisplay { get; set; }
    }
}
