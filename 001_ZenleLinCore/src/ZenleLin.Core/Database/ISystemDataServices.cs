/*
 * Records exceptions and data errors asynchronously, each with a message, details and an optional
 * exception.
 */
using System;
using System.Threading.Tasks;

namespace ZenleLin.Core.Database
{
    public interface ISystemDataServices
    {
        Task AddExceptionAsync(string message, string details, Exception ex = null);

        Task AddDataErrorAsync(String message, String details, Exception ex = null);
    }
}
