/*
 * Declares a disposable database row cursor that advances asynchronously and reads named columns
 * as strings, integers or Guids, each getter accepting a fallback default.
 */
using System;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
    public interface IDbResultSet : IDisposable
    {
        Task<Boolean> MoveNext();

        String GetString(String columName, String defaultValue = null);

        Int32 GetInt(String column, Int32 defaultValue = 0);

        Guid GetGuid(String column, Guid defaultValue = new Guid());

        Int32 RowCount { get; }
    }
}
