using ZenleLin.Core.Controls;
using ZenleLin.Models.ListBoxes;
using ZenleLin.Models.Truck;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.Models.Inspections.Questions;
using EvteDex.WorkRequest.Models.Inspections.Responses;

namespace EvteDex.WorkRequest.Controls
{
    public interface IInspectionQuestion : IQuaralinCustomControl
    {
        MvxCommand<bool> NAChangedCommand { get; set; }

        string QuestionText { get; set; }

        bool IsNAed { get; set; }

        bool IsNA_able { get; set; }

        bool ShowRequiredNotesWarning { get; set; }
    }
}
