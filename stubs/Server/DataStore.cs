// Stand-in for the ZenleLin web server's database: tables of rows (JSON objects, columns named as the
// model properties) kept as one JSON file per table in the state folder, plus stored files (images, documents).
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

        static readonly Regex _relativeDate = new Regex(@"^\$today([+-]\d+)?(T\d\d:\d\d)?$");

        #endregion

        #region Fields

        readonly object _lock = new object();
        readonly Dictionary<string, List<JObject>> _tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);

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
                _tables[Path.GetFileNameWithoutExtension(file)] = Parse(File.ReadAllText(file)).Children<JObject>().ToList();
            }
        }

        #endregion

        #region Properties

        public string StateFolder { get; private set; }

        public object SyncRoot
        {
            get { return _lock; }
        }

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
