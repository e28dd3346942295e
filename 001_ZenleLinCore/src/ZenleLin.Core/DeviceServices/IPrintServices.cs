/*
 * Asks the platform to print a document from a URL under a job name, returning a Boolean task.
 */
using System;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
    public interface IPrintServices
    {
        Task<Boolean> PrintRemoteDocument(String jobName, String documentUrl);
    }
}
