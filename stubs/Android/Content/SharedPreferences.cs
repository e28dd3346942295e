// Stand-in for Android.Content.ISharedPreferences and ISharedPreferencesEditor (Mono.Android): typed key/value pairs
// kept in a JSON file per name, shared_prefs/NAME.json in the app's personal folder (SpecialFolder.Personal, where the
// app keeps its other files too; on Linux .NET answers $HOME/Documents, or "" when that folder does not exist).
// Reading a key as another type than it was written throws, as Android's ClassCastException does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        bool Contains(string key);

        ISharedPreferencesEditor Edit();

        bool GetBoolean(string key, bool defValue);

        float GetFloat(string key, float defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor
    {
        void Apply();

        bool Commit();

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        #region Fields

        static readonly Dictionary<string, SharedPreferences> _open = new Dictionary<string, SharedPreferences>();
        static readonly object Removed = new object();

        readonly object _lock = new object();
        readonly string _path;
        readonly Dictionary<string, object> _values;

        #endregion

        #region Constructors

        SharedPreferences(string path)
        {
            _path = path;
            _values = Load(path);
        }

        internal static ISharedPreferences Open(string name)
        {
            var folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "shared_prefs");
            var path = Path.Combine(folder, name + ".json");
            lock (_open)
            {
                SharedPreferences preferences;
                if (!_open.TryGetValue(path, out preferences))
                {
                    preferences = new SharedPreferences(path);
                    _open[path] = preferences;
                }
                return preferences;
            }
        }

        #endregion

        #region Reading

        public bool Contains(string key)
        {
            lock (_lock)
            {
                return _values.ContainsKey(key);
            }
        }

        public bool GetBoolean(string key, bool defValue)
        {
            return Get(key, defValue);
        }

        public float GetFloat(string key, float defValue)
        {
            return Get(key, defValue);
        }

        public int GetInt(string key, int defValue)
        {
            return Get(key, defValue);
        }

        public long GetLong(string key, long defValue)
        {
            return Get(key, defValue);
        }

        public string GetString(string key, string defValue)
        {
            return Get(key, defValue);
        }

        T Get<T>(string key, T defValue)
        {
            lock (_lock)
            {
                object value;
                if (!_values.TryGetValue(key, out value))
                {
                    return defValue;
                }
                if (!(value is T))
                {
                    throw new InvalidCastException(value.GetType().Name + " cannot be read as " + typeof(T).Name + ": " + key);
                }
                return (T)value;
            }
        }

        #endregion

        #region Writing

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        bool Write(Dictionary<string, object> changes)
        {
            lock (_lock)
            {
                foreach (var change in changes)
                {
                    if (change.Value == Removed)
                    {
                        _values.Remove(change.Key);
                    }
                    else
                    {
                        _values[change.Key] = change.Value;
                    }
                }
                Save();
            }
            return true;
        }

        static Dictionary<string, object> Load(string path)
        {
            var values = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return values;
            }
            using (var document = JsonDocument.Parse(File.ReadAllBytes(path)))
            {
                foreach (var entry in document.RootElement.EnumerateObject())
                {
                    foreach (var typed in entry.Value.EnumerateObject())
                    {
                        switch (typed.Name)
                        {
                            case "string":
                                values[entry.Name] = typed.Value.GetString();
                                break;
                            case "int":
                                values[entry.Name] = typed.Value.GetInt32();
                                break;
                            case "long":
                                values[entry.Name] = typed.Value.GetInt64();
                                break;
                            case "float":
                                values[entry.Name] = typed.Value.GetSingle();
                                break;
                            case "boolean":
                                values[entry.Name] = typed.Value.GetBoolean();
                                break;
                        }
                    }
                }
            }
            return values;
        }

        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            var temporary = _path + ".tmp";
            using (var stream = File.Create(temporary))
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
            {
                writer.WriteStartObject();
                foreach (var entry in _values)
                {
                    writer.WriteStartObject(entry.Key);
                    var value = entry.Value;
                    if (value is string)
                    {
                        writer.WriteString("string", (string)value);
                    }
                    else if (value is int)
                    {
                        writer.WriteNumber("int", (int)value);
                    }
                    else if (value is long)
                    {
                        writer.WriteNumber("long", (long)value);
                    }
                    else if (value is float)
                    {
                        writer.WriteNumber("float", (float)value);
                    }
                    else
                    {
                        writer.WriteBoolean("boolean", (bool)value);
                    }
                    writer.WriteEndObject();
                }
                writer.WriteEndObject();
            }
            File.Move(temporary, _path, true);
        }

        #endregion

        #region Editor

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences _preferences;
            readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

            internal Editor(SharedPreferences preferences)
            {
                _preferences = preferences;
            }

            /// <summary>
            /// Writes the file before it returns, where Android's Apply updates memory at once and
            /// writes to disk in the background.
            /// </summary>
            public void Apply()
            {
                Commit();
            }

            /// <summary>
            /// A failed file write throws out of Commit, and so out of Apply, instead of giving
            /// Android's false result; the stored values are then already changed in memory.
            /// </summary>
            public bool Commit()
            {
                Dictionary<string, object> changes;
                lock (_changes)
                {
                    changes = new Dictionary<string, object>(_changes);
                    _changes.Clear();
                }
                return _preferences.Write(changes);
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                return Put(key, value);
            }

            public ISharedPreferencesEditor PutFloat(string key, float value)
            {
                return Put(key, value);
            }

            public ISharedPreferencesEditor PutInt(string key, int value)
            {
                return Put(key, value);
            }

            public ISharedPreferencesEditor PutLong(string key, long value)
            {
                return Put(key, value);
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                return Put(key, (object)value ?? Removed);
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                return Put(key, Removed);
            }

            ISharedPreferencesEditor Put(string key, object value)
            {
                lock (_changes)
                {
                    _changes[key] = value;
                }
                return this;
            }
        }

        #endregion
    }
}
