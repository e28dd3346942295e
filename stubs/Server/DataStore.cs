// Stand-in for the ZenleLin web server's database: tables of rows (JSON objects, columns named as the
// model properties) kept as one JSON file per table in the state folder, plus stored files (images, documents).
// Saving a table stamps its added and changed rows ("$changed", UTC), keeps its removed rows in RemovedRows and
// counts a new data version: what the sync needs to send only the changes since a client's last sync.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public class DataStore
    {
        #region Constants

        public const string DbDateFormat = "yyyy-MM-ddTHH:mm:ss.ffff";
        const string TablesFolder = "tables";
        const string SeededMarker = ".seeded";
        const string VersionFile = "dataversion.txt";

        /// <summary>The column that stamps when a row was added or last changed (UTC, DbDateFormat).</summary>
        public const string ChangedColumn = "$changed";

        /// <summary>Rows removed from a table: {table, row, $changed}.</summary>
        public const string RemovedTable = "RemovedRows";

        static readonly Regex _relativeDate = new Regex(@"^\$today([+-]\d+)?(T\d\d:\d\d)?$");

        #endregion

        #region Fields

        readonly object _lock = new object();
        readonly Dictionary<string, List<JObject>> _tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Dictionary<JObject, string>> _saved = new Dictionary<string, Dictionary<JObject, string>>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Constructor

        public DataStore(string dataFolder, string stateFolder)
        {
            StateFolder = stateFolder;
            Directory.CreateDirectory(stateFolder);
            if (!File.Exists(Path.Combine(stateFolder, SeededMarker)))
            {
                Seed(dataFolder);
            }
            foreach (var file in Directory.GetFiles(Path.Combine(stateFolder, TablesFolder), "*.json"))
            {
                var rows = Parse(File.ReadAllText(file)).Children<JObject>().ToList();
                _tables[Path.GetFileNameWithoutExtension(file)] = rows;
                _saved[Path.GetFileNameWithoutExtension(file)] = Snapshot(rows);
            }
            var versionPath = Path.Combine(stateFolder, VersionFile);
            DataVersion = File.Exists(versionPath) ? double.Parse(File.ReadAllText(versionPath), CultureInfo.InvariantCulture) : 1;
        }

        #endregion

        #region Properties

        public string StateFolder { get; private set; }

        public object SyncRoot
        {
            get { return _lock; }
        }

        /// <summary>The version of the data: one more each time a save changed something.</summary>
        public double DataVersion { get; private set; }

        #endregion

        #region Methods

        /// <summary>The rows of a table (an empty table when it is not there yet); hold SyncRoot while using them.</summary>
        public List<JObject> Table(string name)
        {
            List<JObject> rows;
            if (!_tables.TryGetValue(name, out rows))
            {
                rows = new List<JObject>();
                _tables[name] = rows;
            }
            return rows;
        }

        /// <summary>Writes a table back to its file in the state folder; hold SyncRoot.</summary>
        public void Save(string name)
        {
            if (Track(name))
            {
                DataVersion++;
                File.WriteAllText(Path.Combine(StateFolder, VersionFile), DataVersion.ToString(CultureInfo.InvariantCulture));
            }
            Write(name);
        }

        void Write(string name)
        {
            var path = Path.Combine(StateFolder, TablesFolder, name + ".json");
            var temp = path + ".tmp";
            File.WriteAllText(temp, new JArray(Table(name)).ToString(Formatting.Indented));
            File.Move(temp, path, true);
        }

        public string FilePath(params string[] parts)
        {
            foreach (var part in parts)
            {
                if (string.IsNullOrEmpty(part) || part.Contains("..") || part.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    return null;
                }
            }
            return Path.Combine(StateFolder, Path.Combine(parts));
        }

        /// <summary>Parses JSON keeping date-like text as text (the client's dates are text columns).</summary>
        public static JToken Parse(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        public static string Now()
        {
            return DateTime.Now.ToString(DbDateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>Stamps the rows added or changed since the table was last saved; keeps its removed rows. True when any.</summary>
        bool Track(string name)
        {
            if (string.Equals(name, RemovedTable, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            Dictionary<JObject, string> saved;
            if (!_saved.TryGetValue(name, out saved))
            {
                saved = Snapshot(new JObject[0]);
            }
            var now = DateTime.UtcNow.ToString(DbDateFormat, CultureInfo.InvariantCulture);
            var current = Snapshot(Table(name));
            var changed = false;
            foreach (var entry in current)
            {
                string before;
                if (!saved.TryGetValue(entry.Key, out before) || before != entry.Value)
                {
                    entry.Key[ChangedColumn] = now;
                    changed = true;
                }
            }
            foreach (var row in saved.Keys.Where(r => !current.ContainsKey(r)).ToList())
            {
                Table(RemovedTable).Add(new JObject { ["table"] = name, ["row"] = row, [ChangedColumn] = now });
                Write(RemovedTable);
                changed = true;
            }
            _saved[name] = current;
            return changed;
        }

        static Dictionary<JObject, string> Snapshot(IEnumerable<JObject> rows)
        {
            return rows.ToDictionary<JObject, JObject, string>(row => row, Content, ReferenceEqualityComparer.Instance);
        }

        /// <summary>A row's columns as text, without its change stamp.</summary>
        static string Content(JObject row)
        {
            var copy = (JObject)row.DeepClone();
            copy.Remove(ChangedColumn);
            return copy.ToString(Formatting.None);
        }

        /// <summary>First start on this state folder: copy the seed data, resolving "$today[+-N][THH:mm]" dates.</summary>
        void Seed(string dataFolder)
        {
            foreach (var file in Directory.GetFiles(dataFolder, "*", SearchOption.AllDirectories))
            {
                var relative = Path.GetRelativePath(dataFolder, file);
                var target = Path.Combine(StateFolder, relative);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                if (relative.StartsWith(TablesFolder + Path.DirectorySeparatorChar) && file.EndsWith(".json"))
                {
                    var rows = Parse(File.ReadAllText(file));
                    foreach (var value in rows.SelectTokens("$..*").OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
                    {
                        var match = _relativeDate.Match((string)value.Value);
                        if (match.Success)
                        {
                            var date = DateTime.Today.AddDays(match.Groups[1].Success ? int.Parse(match.Groups[1].Value) : 0);
                            if (match.Groups[2].Success)
                            {
                                date = date.Add(TimeSpan.Parse(match.Groups[2].Value.Substring(1), CultureInfo.InvariantCulture));
                            }
                            value.Value = date.ToString(DbDateFormat, CultureInfo.InvariantCulture);
                        }
                    }
                    File.WriteAllText(target, rows.ToString(Formatting.Indented));
                }
                else
                {
                    File.Copy(file, target, true);
                }
            }
            Directory.CreateDirectory(Path.Combine(StateFolder, TablesFolder));
            File.WriteAllText(Path.Combine(StateFolder, SeededMarker), Now());
        }

        #endregion
    }
}
