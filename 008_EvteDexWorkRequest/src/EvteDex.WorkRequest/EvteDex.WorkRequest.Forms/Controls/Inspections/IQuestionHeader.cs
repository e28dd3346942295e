/*
 * Contract for a question header that offers commands to step to the previous or next question and
 * to open the question list, with an enabled flag for each step command. It also offers notes and
 * help commands, each paired with a flag saying whether notes or help exist, and a finish command.
 */
using ZenleLin.Core.Controls;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;

namespace EvteDex.WorkRequest.Controls
{
    public interface IQuestionHeader : IQuaralinCustomControl
    {
        IMvxCommand ShowQuestionsListCommand { get; set; }

        string QuestionText { get; set; }

        IMvxCommand NextQuestionCommand { get; set; }

        bool NextQuestionEnabled { get; set; }

        IMvxCommand PrevQuestionCommand { get; set; }

        bool PrevQuestionEnabled { get; set; }

        bool NotesExists { get; set; }

        IMvxCommand AddNotesCommand { get; set; }

        bool HelpExists { get; set; }

        IMvxCommand ShowHelpCommand { get; set; }

        IMvxCommand FinishCommand { get; set; }
    }
}
