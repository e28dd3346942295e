/*
 * Describes a custom control that exposes its status, status message, notify message and image as
 * read-only row parts.
 */
using ZenleLin.Core.Rows;

namespace ZenleLin.Core.Controls
{
    public interface IQuaralinNotification : IQuaralinCustomControl
    {
        IQuaralinRowValue CurrentStatus { get; }
        IQuaralinRowValue CurrentStatusMessage { get; }
        IQuaralinRowValue NotifyMessage { get; }
        IQuaralinRowImage NotifyImage { get; }

    }
}
