/*
 * Persists app data on Android in two ways: typed values in one private SharedPreferences store,
 * and raw files in the Personal special folder. Objects go through SerializeAsync, which turns
 * them into JSON and passes the string to the string StoreKVPAsync; DeserializeAsync reads that
 * string back and parses it. Each store overload removes any entry already under the key and
 * writes only when a value is given, so a null (or, for strings, empty) value erases the key.
 * Reads run on the thread pool and complete through a TaskCompletionSource, and the file methods
 * resolve names against the Personal folder before touching disk.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Newtonsoft.Json;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Android.DeviceServices
{
	public class Storage : IStorage
	{
		
		/// <summary>
		/// Preferences file name shared by every key/value method, so all typed values live in one
		/// store and share one key namespace.
		/// </summary>
		const string STR_KVP_SETTINGS_FILE_NAME = "kvpsettings.dat";
		
		public Storage ()
		{
		}

		/// <summary>
		/// Writes obj as JSON under name; the JSON text is also echoed to the console.
		/// </summary>
		public async Task SerializeAsync<T> (string name, T obj)
		{
			var s = JsonConvert.SerializeObject (obj);
			Console.WriteLine ("Serializing: {0} as {1}", name, s);
			await StoreKVPAsync (name, s);
		}

		public async Task<T> DeserializeAsync<T> (string name)
		{
			var s = await GetKVPAsync (name, string.Empty);
			Console.WriteLine ("Deserialized: {0} as {1}", name, s);
			// A missing key reads back as the empty default passed above, so it yields default(T),
			// e.g. null for a class or 0 for int.
			if (string.IsNullOrEmpty (s))
				return default (T);
			return JsonConvert.DeserializeObject<T> (s);
		}
		
		public async Task StoreKVPAsync (string name, string value)
		{
			await Task.Run (() => {		
			var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);
				var editor = prefs.Edit ();
				// When value is null or empty only this removal happens, which deletes the key
				// from the store.
				if (prefs.Contains (name))
					editor.Remove (name);
				if (!string.IsNullOrEmpty (value))
					editor.PutString(name, value);
				editor.Commit ();
				editor.Apply();
			});
		}
		
		public Task<string> GetKVPAsync (string name, string defaultValue)
		{
			// The result is set from inside Task.Run, so the returned task completes on a pool
			// thread once the read finishes.
			var tcs = new TaskCompletionSource<string> ();
			Task.Run (() => {			 
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);				
			    tcs.SetResult(prefs.GetString (name, defaultValue));
			});	
			return tcs.Task;
		}

		public async Task StoreKVPAsync (string name, int? value)
		{
			await Task.Run (() => {
						
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);
				var editor = prefs.Edit ();
				if (prefs.Contains (name))
					editor.Remove (name);
				if (value.HasValue)
					editor.PutInt (name, value.Value);
				editor.Commit ();
				editor.Apply();
			});
		}
		
		public Task<int?> GetKVPAsync (string name, int? defaultValue)
		{
			var tcs = new TaskCompletionSource<int?> ();
			Task.Run (() => {			 
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);				
			    // The Contains check tells an absent key from a stored 0, since GetInt returns the
			    // fallback 0 in both cases.
			    tcs.SetResult(prefs.Contains (name) ? (int?)prefs.GetInt (name, 0) : defaultValue);
			});	
			return tcs.Task;
		}

		public async Task StoreKVPAsync (string name, double? value)
		{
			await Task.Run (() => {
						
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);
				var editor = prefs.Edit ();
				if (prefs.Contains (name))
					editor.Remove (name);
				if (value.HasValue)
					editor.PutFloat (name, (float)value.Value);
				editor.Commit ();
				editor.Apply();
			});
		}
		
		public Task<double?> GetKVPAsync (string name, double? defaultValue)
		{
			var tcs = new TaskCompletionSource<double?> ();
			Task.Run (() => {			 
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);				
			    tcs.SetResult(prefs.Contains (name) ? (double?)prefs.GetFloat (name, 0f) : defaultValue);
			});	
			return tcs.Task;
		}
		
		public async Task StoreKVPAsync (string name, bool? value)
		{
			await Task.Run (() => {
						
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);
				var editor = prefs.Edit ();
				if (prefs.Contains (name))
					editor.Remove (name);
				if (value.HasValue)
					editor.PutBoolean (name, value.Value);
				editor.Commit ();
				editor.Apply();
			});
		}
		
		public Task<bool?> GetKVPAsync (string name, bool? defaultValue)
		{
			var tcs = new TaskCompletionSource<bool?> ();
			Task.Run (() => {			 
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);				
			    tcs.SetResult(prefs.Contains (name) ? (bool?)prefs.GetBoolean (name, false) : defaultValue);
			});	
			return tcs.Task;
		}

		public async Task StoreKVPAsync (string name, DateTime? value)
		{
			await Task.Run (() => {
						
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);
				var editor = prefs.Edit ();
				if (prefs.Contains (name))
					editor.Remove (name);
				if (value.HasValue)
					editor.PutLong (name, value.Value.ToFileTimeUtc ());
				editor.Commit ();
				editor.Apply();
			});
		}
		
		public Task<DateTime?> GetKVPAsync (string name, DateTime? defaultValue)
		{
			var tcs = new TaskCompletionSource<DateTime?> ();
			Task.Run (() => {			 
				var prefs = Application.Context.GetSharedPreferences (STR_KVP_SETTINGS_FILE_NAME, FileCreationMode.Private);
				// An absent key yields null here rather than defaultValue.
				if (!prefs.Contains (name))
					tcs.SetResult (null);
				else {
					var l = prefs.GetLong (name, 0L);
					// FromFileTime turns the stored ticks back into a DateTime expressed in local
					// time.
					tcs.SetResult (DateTime.FromFileTime (l));
				}
			});	
			return tcs.Task;
		}

		/// <summary>
		/// Returns a writable stream on a new, empty file; any existing file with that name is
		/// deleted first. The caller owns the stream and must dispose it.
		/// </summary>
		public Task<Stream> CreateLocalFile(string fileName)
		{
			var tcs = new TaskCompletionSource<Stream> ();
			Task.Run (() =>{
					// fileName is treated as relative to the Personal special folder; the combined
					// full path replaces it for the rest of the lambda.
					var path = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
				fileName = System.IO.Path.Combine(path, fileName);
				if (System.IO.File.Exists(fileName)) {
					System.IO.File.Delete(fileName);
				}
				tcs.SetResult(System.IO.File.Create(fileName));
			});
			return tcs.Task;
		}
		
		/// <summary>
		/// Opens an existing file in the Personal folder with FileMode.Open, which without an
		/// explicit access argument opens it for reading and writing.
		/// </summary>
		public Task<Stream> OpenLocalFile(string fileName)
		{
			var tcs = new TaskCompletionSource<Stream> ();
			Task.Run (() =>{
				var path = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
                fileName = System.IO.Path.Combine(path, fileName);
				if (!System.IO.File.Exists(fileName)) {
					tcs.SetResult(null);
				}
				tcs.SetResult(System.IO.File.Open(fileName, FileMode.Open));});
			return tcs.Task;
		}
		
		/// <summary>
		/// Reports whether the named file exists in the Personal folder; the path is combined the
		/// same way as in the other file methods.
		/// </summary>
		public Task<bool> FileExists(string fileName)
		{
			var tcs = new TaskCompletionSource<bool> ();
			Task.Run (() =>{
				var path = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
                fileName = System.IO.Path.Combine(path, fileName);
				tcs.SetResult(System.IO.File.Exists(fileName));});
			return tcs.Task;
		}
		
		/// <summary>
		/// Deletes the named file if it is present; a missing file is not treated as an error, and
		/// the task completes either way.
		/// </summary>
		public Task DeleteFile(string fileName)
		{
			var tcs = new TaskCompletionSource<bool> ();
			Task.Run (() =>{
				var path = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
                fileName = System.IO.Path.Combine(path, fileName);
				if (System.IO.File.Exists(fileName)) {
					System.IO.File.Delete(fileName);
				}
				tcs.SetResult(true);
				});
			return tcs.Task;
		}
	}
}
