/*
 * Stores named data asynchronously: objects through generic serialize and deserialize, typed
 * nullable key-value pairs, and local files opened as streams.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
	/// <summary>
	/// Local storage services. It provides access to key-value pairs, serialized objects and the local file system.
	/// </summary>
	public interface IStorage
	{
		Task SerializeAsync<T>(String name, T obj);

		Task<T>	DeserializeAsync<T>(String name);

		Task StoreKVPAsync(String name, String value);

		/// <summary>
		/// The type of defaultValue selects the overload, so passing a bare null literal here, or
		/// as the value in StoreKVPAsync, is ambiguous between the string and nullable overloads
		/// and will not compile.
		/// </summary>
		Task<String> GetKVPAsync(String name, String defaultValue);

		Task StoreKVPAsync(String name, int? value);

		Task<int?> GetKVPAsync(String name, int? defaultValue);

		Task StoreKVPAsync(String name, double? value);

		Task<double?> GetKVPAsync(String name, double? defaultValue);

		Task StoreKVPAsync(String name, DateTime? value);

		Task<DateTime?> GetKVPAsync(String name, DateTime? defaultValue);

		Task StoreKVPAsync(String name, bool? value);

		Task<bool?> GetKVPAsync(String name, bool? defaultValue);

		Task<Stream> CreateLocalFile(String fileName);
		Task<Stream> OpenLocalFile(String fileName);
		Task<Boolean> FileExists(String fileName);
		Task DeleteFile(String fileName);
	}
}
