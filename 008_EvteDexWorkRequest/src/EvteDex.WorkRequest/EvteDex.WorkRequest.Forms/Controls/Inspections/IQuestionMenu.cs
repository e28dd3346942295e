using ZenleLin.Core.Controls;
using ZenleLin.Models.ListBoxes;
using ZenleLin.Models.Truck;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.Models.Inspections.Questions;

namespace EvteDex.WorkRequest.Controls
{
    public interface IQuestionMenu: IQuaralinCustomControl
    {
        IMvxCommand QuestionSelectedCommand { get; set; }

        Inspection Inspection { get; set; }
    }
}
