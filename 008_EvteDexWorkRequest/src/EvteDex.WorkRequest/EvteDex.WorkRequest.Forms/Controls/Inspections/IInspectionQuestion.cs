/*
 * Contract for a question control that shows its text, lets the question be marked not applicable
 * through a bool command, and flags missing required notes.
 */
using ZenleLin.Core.Controls;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;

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
