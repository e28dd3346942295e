/*
 * Contract for a header that shows a work request's description, details, location, assignee,
 * requester, priority, due date and status. Every value is a string, so dates and priorities reach
 * it already turned into text.
 */
using ZenleLin.Core.Controls;
using MvvmCross.Core.ViewModels;
using EvteDex.WorkRequest.Models.Inspections;

namespace EvteDex.WorkRequest.Controls
{
    public interface IWorkRequestHeader : IQuaralinCustomControl
    {
        string RequestDescription { get; set; }

        string RequestDetails { get; set; }

        string Location { get; set; }

        string AssignedTo { get; set; }

        string RequestedBy { get; set; }

        string Priority { get; set; }

        string DueDate { get; set; }

        string Status { get; set; }
    }
}
