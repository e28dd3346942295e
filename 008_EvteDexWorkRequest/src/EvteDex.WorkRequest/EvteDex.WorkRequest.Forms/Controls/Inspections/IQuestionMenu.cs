/*
 * Contract for a menu control that holds an Inspection model and a command to run when a question
 * is selected.
 */
using ZenleLin.Core.Controls;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;

namespace EvteDex.WorkRequest.Controls
{
    public interface IQuestionMenu: IQuaralinCustomControl
    {
        IMvxCommand QuestionSelectedCommand { get; set; }

        Inspection Inspection { get; set; }
    }
}
