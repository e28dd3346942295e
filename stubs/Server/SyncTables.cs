// Stand-in for the ZenleLin web server's sync data: the tables of the app's database it answers, which of their
// rows belong to a caller (site, user, parent rows, app, language) and how a table goes on the wire (the client's
// 006 Table.cs: header, columns typed by their values, the primary key, then the rows).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    /// <summary>One table the sync answers (or only takes uploads for).</summary>
    public class SyncTable
    {
        #region Properties

        public string Name { get; set; }

        /// <summary>The primary key column; null: no key, the table is always sent whole.</summary>
        public string Key { get; set; }

        /// <summary>Columns never sent nor kept from uploads (passwords, pictures).</summary>
        public string[] Hidden { get; set; }

        /// <summary>Does a stored row belong to the caller? (plain tables)</summary>
        public Func<SyncScope, JObject, bool> Belongs { get; set; }

        /// <summary>The caller's rows computed from other tables (views; null for plain tables).</summary>
        public Func<SyncScope, IEnumerable<JObject>> View { get; set; }

        #endregion
    }

    /// <summary>The caller a sync answers: its site, user, app and language, and the rows chosen so far.</summary>
    public class SyncScope
    {
        #region Fields

        readonly Dictionary<string, List<JObject>> _rows = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Constructor

        public SyncScope(DataStore store, JObject user, JObject device, Guid? site, string language)
        {
            Store = store;
            UserId = user.Id("usm_u_row_id");
            Site = site;
            AppName = device.Str("hhm_c_appname");
            Language = language;
            UserSites = new HashSet<Guid?>(store.Table("UserSite").Where(us => us.Is("usm_u_row_id", UserId)).Select(us => us.Id("sim_u_row_id")));
            SiteUsers = new HashSet<Guid?>(store.Table("UserSite").Where(us => us.Is("sim_u_row_id", site)).Select(us => us.Id("usm_u_row_id")));
        }

        #endregion

        #region Properties

        public DataStore Store { get; private set; }

        public Guid? UserId { get; private set; }

        public Guid? Site { get; private set; }

        public string AppName { get; private set; }

        public string Language { get; private set; }

        public HashSet<Guid?> UserSites { get; private set; }

        public HashSet<Guid?> SiteUsers { get; private set; }

        #endregion

        #region Methods

        /// <summary>The caller's rows of a table (all of them, changed or not).</summary>
        public List<JObject> Of(string table)
        {
            List<JObject> rows;
            if (!_rows.TryGetValue(table, out rows))
            {
                var spec = SyncTables.Find(table);
                rows = spec.View != null ? spec.View(this).ToList() : Store.Table(table).Where(r => spec.Belongs(this, r)).ToList();
                _rows[table] = rows;
            }
            return rows;
        }

        /// <summary>Is the id among the column's values in the caller's rows of the table?</summary>
        public bool Has(string table, string column, Guid? id)
        {
            return id.HasValue && Of(table).Any(r => r.Is(column, id));
        }

        #endregion
    }

    public static class SyncTables
    {
        #region Tables

        /// <summary>The app's tables the sync answers, parents before their children.</summary>
        static readonly List<SyncTable> _tables = new List<SyncTable>
        {
            Plain("SiteMaster", "sim_u_row_id", (s, r) => s.UserSites.Contains(r.Id("sim_u_row_id"))),
            Plain("UserMaster", "usm_u_row_id", (s, r) => s.SiteUsers.Contains(r.Id("usm_u_row_id")), "usm_c_password", "usm_c_pin"),
            Plain("LocationMaster", "lom_u_row_id", (s, r) => r.Is("lom_u_sim_u_row_id", s.Site)),
            Plain("AssetMaster", "asm_u_row_id", (s, r) => r.Is("asm_u_sim_u_row_id", s.Site)),
            Plain("WorkClassificationMaster", "wcm_u_row_id", (s, r) => true),
            Plain("CodeTableMaster", "ctm_u_row_id", (s, r) => true),
            Plain("SafetyGroupMaster", "sfm_u_row_id", (s, r) => r.Is("sfm_u_sim_u_row_id", s.Site)),
            Plain("SafetyGroupJoin", null, (s, r) => r.Is("sgj_u_sim_u_row_id", s.Site)),
            Plain("SecurityPermissions", null, (s, r) => r.Is("sim_u_row_id", s.Site)),
            Plain("WorkOrderMaster", "wom_u_row_id", (s, r) => r.Is("wom_u_sim_u_row_id", s.Site) && WorkOrderRoutes.IsOpen(r)),
            Plain("WorkOrderActivity", "woa_u_row_id", (s, r) => s.Has("WorkOrderMaster", "wom_u_row_id", r.Id("woa_u_wom_u_row_id")), "woa_m_Photo"),
            Plain("WorkOrderDetail", "wod_u_row_id", (s, r) => s.Has("WorkOrderMaster", "wom_u_row_id", r.Id("wod_u_wom_u_row_id"))),
            Computed("AssetWorkOrderHistory", "wom_u_row_id", AssetWorkOrderHistory),
            Plain("InspectionMaster", "inm_u_row_id", (s, r) => r.Is("inm_u_sim_u_row_id", s.Site) || r.Is("inm_u_sim_u_row_id", Guid.Empty)),
            Plain("InspectionSection", "ins_u_row_id", (s, r) => s.Has("InspectionMaster", "inm_u_row_id", r.Id("ins_u_inm_u_row_id"))),
            Plain("InspectionDetail", "ind_u_row_id", (s, r) => s.Has("InspectionMaster", "inm_u_row_id", r.Id("ins_u_inm_u_row_id"))),
            Plain("InspectionQuestionMaster", "iqm_u_row_id", (s, r) => s.Has("InspectionDetail", "ind_u_iqm_u_row_id", r.Id("iqm_u_row_id"))),
            Plain("InspectionQuestionAnswerMaster", "iqa_u_row_id", (s, r) => s.Has("InspectionQuestionMaster", "iqm_u_row_id", r.Id("iqa_u_iqm_u_row_id"))),
            Plain("InspectionHistoryMaster", "ihm_u_row_id", (s, r) => r.Is("ihm_u_sim_u_row_id", s.Site) && r.Is("ihm_u_usm_u_row_id", s.UserId)),
            Plain("InspectionHistoryDetail", "ihd_u_row_id", (s, r) => s.Has("InspectionHistoryMaster", "ihm_u_row_id", r.Id("ihd_u_ihm_u_row_id")), "ihd_m_image"),
            Plain("InspectionHistoryAnswer", "iha_u_row_id", (s, r) => s.Has("InspectionHistoryDetail", "ihd_u_row_id", r.Id("iha_u_ihd_u_row_id"))),
            Computed("WorkOrderDetailWithInspection", "wod_u_row_id", WorkOrderDetailWithInspection),
            Plain("RoundMaster", "rom_u_row_id", (s, r) => r.Is("rom_u_sim_u_row_id", s.Site)),
            Plain("RoundDetail", "rod_u_row_id", (s, r) => s.Has("RoundMaster", "rom_u_row_id", r.Id("rod_u_rom_u_row_id"))),
            Plain("RoundAssetsAllowed", null, (s, r) => s.Has("RoundMaster", "rom_u_row_id", r.Id("rom_u_row_id"))),
            Plain("RoundHistoryMaster", "rhm_u_row_id", (s, r) => r.Is("rhm_u_usm_u_row_id", s.UserId) && s.Has("RoundMaster", "rom_u_row_id", r.Id("rhm_u_rom_u_row_id"))),
            Plain("RoundHistoryDetail", "rhd_u_row_id", (s, r) => s.Has("RoundHistoryMaster", "rhm_u_row_id", r.Id("rhd_u_rhm_u_row_id"))),
            Plain("MobileAppMaster", "mam_u_row_id", (s, r) => r.Matches("mam_c_app_type", s.AppName)),
            Plain("MobileAppModule", "mad_u_row_id", (s, r) => s.Has("MobileAppMaster", "mam_u_row_id", r.Id("mad_u_mam_u_row_id"))),
            Plain("MobileAppFeature", "maf_u_row_id", (s, r) => s.Has("MobileAppModule", "mad_u_row_id", r.Id("maf_u_mad_u_row_id"))),
            Computed("TranslationObjects", "tro_u_row_id", TranslationObjects),
        };

        /// <summary>Tables the sync only takes uploads for.</summary>
        static readonly List<SyncTable> _uploadsOnly = new List<SyncTable>
        {
            Plain("SystemActivityLog", "sal_u_row_id", (s, r) => false),
        };

        static SyncTable Plain(string name, string key, Func<SyncScope, JObject, bool> belongs, params string[] hidden)
        {
            return new SyncTable { Name = name, Key = key, Belongs = belongs, Hidden = hidden };
        }

        static SyncTable Computed(string name, string key, Func<SyncScope, IEnumerable<JObject>> view)
        {
            return new SyncTable { Name = name, Key = key, View = view, Hidden = new string[0] };
        }

        public static SyncTable Find(string name)
        {
            return _tables.Concat(_uploadsOnly).FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region Views

        /// <summary>The site's work orders on an asset (open or closed), as the asset's work history.</summary>
        static IEnumerable<JObject> AssetWorkOrderHistory(SyncScope scope)
        {
            return scope.Store.Table("WorkOrderMaster").Where(w => w.Is("wom_u_sim_u_row_id", scope.Site) && w.Id("wom_u_asm_u_row_id").HasValue).Select(w =>
            {
                var assignee = scope.Store.Table("UserMaster").FirstOrDefault(u => u.Is("usm_u_row_id", w.Id("wom_u_usm_u_row_id")));
                return Stamped(new JObject
                {
                    ["wom_u_row_id"] = w.Str("wom_u_row_id"),
                    ["wom_i_WorkOrderNum"] = w.Str("wom_i_workordernum"),
                    ["wom_c_Work_Type"] = w.Str("wom_c_work_type"),
                    ["wom_d_Date_Due"] = w.Str("wom_d_date_due"),
                    ["wom_d_Start_Date"] = w.Str("wom_d_start_date"),
                    ["wom_d_End_Date"] = w.Str("wom_d_end_date"),
                    ["wom_c_WO_Status"] = w.Str("wom_c_wo_status"),
                    ["usm_c_FullName"] = assignee == null ? null : (assignee.Str("usm_c_first_name") + " " + assignee.Str("usm_c_last_name")),
                    ["wom_c_description"] = w.Str("wom_c_description"),
                    ["wom_u_asm_u_row_id"] = w.Str("wom_u_asm_u_row_id"),
                    ["wom_d_create_date"] = w.Str("wom_d_create_date"),
                    ["wom_c_Details"] = w.Str("wom_c_details"),
                }, w, assignee);
            });
        }

        /// <summary>The site's work order details with their inspection and the caller's inspection of it.</summary>
        static IEnumerable<JObject> WorkOrderDetailWithInspection(SyncScope scope)
        {
            return scope.Of("WorkOrderDetail").Select(wod =>
            {
                var inm = scope.Of("InspectionMaster").FirstOrDefault(i => i.Is("inm_u_row_id", wod.Id("wod_u_inm_u_row_id")));
                var ihm = scope.Of("InspectionHistoryMaster").FirstOrDefault(h => h.Is("ihm_u_wod_u_row_id", wod.Id("wod_u_row_id")));
                return Stamped(new JObject
                {
                    ["wod_u_row_id"] = wod.Str("wod_u_row_id"),
                    ["wod_u_wom_u_row_id"] = wod.Str("wod_u_wom_u_row_id"),
                    ["wod_i_sort_order"] = wod.Int("wod_i_sort_order"),
                    ["wod_u_inm_u_row_id"] = wod.Str("wod_u_inm_u_row_id"),
                    ["inm_u_row_id"] = inm?.Str("inm_u_row_id"),
                    ["inm_c_description"] = inm?.Str("inm_c_description"),
                    ["nQuestionCount"] = inm?.Int("nQuestionCount") ?? 0,
                    ["ihm_u_row_id"] = ihm?.Str("ihm_u_row_id"),
                    ["ihm_c_inspection_status"] = ihm?.Str("ihm_c_inspection_status"),
                }, wod, inm, ihm);
            });
        }

        /// <summary>The translations into the caller's language of the phrases sent to mobile devices.</summary>
        static IEnumerable<JObject> TranslationObjects(SyncScope scope)
        {
            var language = scope.Store.Table("LanguageMaster").FirstOrDefault(l => IsLanguage(l, scope.Language));
            foreach (var tro in scope.Store.Table("TranslationObjects").Where(t => language != null && t.Is("tro_u_lam_u_row_id", language.Id("lam_u_row_id"))))
            {
                var phrase = scope.Store.Table("TranslationPhrases").FirstOrDefault(p => p.Is("trp_u_row_id", tro.Id("tro_u_trp_u_row_id")));
                if (phrase != null && phrase.Value<bool?>("trp_b_sendtomobiledevice") == true)
                {
                    yield return Stamped(new JObject
                    {
                        ["tro_u_row_id"] = tro.Str("tro_u_row_id"),
                        ["trp_c_description"] = phrase.Str("trp_c_description"),
                        ["tro_c_translation_text"] = tro.Str("tro_c_translation_text"),
                    }, tro, phrase);
                }
            }
        }

        static bool IsLanguage(JObject language, string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }
            var shortCode = code.Split('-', '_')[0];
            return language.Matches("lam_c_cultureinfo_id", code) || language.Matches("lam_c_map_cultureinfo", code) || language.Matches("lam_c_lang_id", shortCode);
        }

        /// <summary>A computed row changes when any of its sources does.</summary>
        static JObject Stamped(JObject row, params JObject[] sources)
        {
            row[DataStore.ChangedColumn] = sources.Where(s => s != null).Select(s => s.Str(DataStore.ChangedColumn)).Where(c => c != null).DefaultIfEmpty().Max(StringComparer.Ordinal);
            return row;
        }

        #endregion

        #region Writing

        /// <summary>
        /// The data part of a sync reply: data version, server time stamp, the tables. since null: every row of every table,
        /// each replacing the local one; else the rows changed since then (keyless tables whole) and "$removerows".
        /// Returns how many tables and rows it wrote.
        /// </summary>
        public static (int Tables, int Rows) Write(BinaryWriter writer, SyncScope scope, DateTime? since, string stamp)
        {
            var tables = new List<Action<BinaryWriter>>();
            var rowCount = 0;
            if (since.HasValue)
            {
                var removed = Removed(scope, since.Value);
                if (removed.Count > 0)
                {
                    tables.Add(w => WriteRemoved(w, removed));
                    rowCount += removed.Count;
                }
            }
            foreach (var spec in _tables)
            {
                var all = scope.Of(spec.Name);
                var changed = since.HasValue ? all.Where(r => Changed(r) >= since.Value).ToList() : all;
                var rows = spec.Key == null && changed.Count > 0 ? all : changed;
                var columns = Columns(spec, spec.View != null ? all : scope.Store.Table(spec.Name));
                if (columns.Count > 0 && (!since.HasValue || rows.Count > 0))
                {
                    var replaceAll = !since.HasValue || spec.Key == null;
                    tables.Add(w => WriteTable(w, spec, columns, rows, replaceAll));
                    rowCount += rows.Count;
                }
            }

            writer.Write(scope.Store.DataVersion);
            writer.Write(stamp);
            writer.Write(tables.Count);
            foreach (var table in tables)
            {
                table(writer);
            }
            return (tables.Count, rowCount);
        }

        static DateTime Changed(JObject row)
        {
            return ParseStamp(row.Str(DataStore.ChangedColumn)) ?? DateTime.MinValue;
        }

        public static DateTime? ParseStamp(string text)
        {
            DateTime stamp;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out stamp) ? stamp : (DateTime?)null;
        }

        /// <summary>The keys of the caller's rows removed since then, and of the site's work orders closed since then (a handheld holds open work only).</summary>
        static List<string[]> Removed(SyncScope scope, DateTime since)
        {
            return scope.Store.Table(DataStore.RemovedTable)
                .Where(r => Changed(r) >= since)
                .Select(r => new { Spec = Find(r.Str("table")), Row = r["row"] as JObject })
                .Where(r => r.Spec != null && r.Spec.Key != null && r.Spec.View == null && r.Row != null && r.Spec.Belongs(scope, r.Row))
                .Select(r => new[] { r.Spec.Name, r.Spec.Key, r.Row.Str(r.Spec.Key) })
                .Concat(scope.Store.Table("WorkOrderMaster").Where(w => Changed(w) >= since && w.Is("wom_u_sim_u_row_id", scope.Site) && !WorkOrderRoutes.IsOpen(w))
                    .Select(w => new[] { "WorkOrderMaster", "wom_u_row_id", w.Str("wom_u_row_id") }))
                .ToList();
        }

        static void WriteRemoved(BinaryWriter writer, List<string[]> removed)
        {
            writer.Write("$removerows");
            writer.Write(false);
            writer.Write(removed.Count);
            writer.Write(3);
            foreach (var name in new[] { "cTableName", "cKeyFieldName", "uRowID" })
            {
                writer.Write('S');
                writer.Write(name);
                writer.Write(false);
            }
            writer.Write(0);
            foreach (var row in removed)
            {
                foreach (var value in row)
                {
                    writer.Write(true);
                    writer.Write(value);
                }
            }
        }

        /// <summary>The table's columns (as its rows name them, first spelling kept) and their types (G, I, D, N, S).</summary>
        static List<KeyValuePair<string, char>> Columns(SyncTable spec, IEnumerable<JObject> rows)
        {
            var names = new List<string>();
            foreach (var property in rows.SelectMany(r => r.Properties()))
            {
                if (property.Name != DataStore.ChangedColumn && !spec.Hidden.Contains(property.Name, StringComparer.OrdinalIgnoreCase)
                    && !names.Contains(property.Name, StringComparer.OrdinalIgnoreCase))
                {
                    names.Add(property.Name);
                }
            }
            return names.Select(n => new KeyValuePair<string, char>(n, TypeOf(n, rows.Select(r => Value(r, n))))).ToList();
        }

        /// <summary>Whole numbers and flags: I; other numbers: N; text: G for row ids, D for dates, else S.</summary>
        static char TypeOf(string name, IEnumerable<JToken> values)
        {
            var types = values.Where(v => v != null).Select(v => v.Type).Distinct().ToList();
            if (types.Count > 0 && types.All(t => t == JTokenType.Integer || t == JTokenType.Boolean))
            {
                return 'I';
            }
            if (types.Count > 0 && types.All(t => t == JTokenType.Integer || t == JTokenType.Float))
            {
                return 'N';
            }
            if (name.Contains("_u_"))
            {
                return 'G';
            }
            return name.Contains("_d_") || name.Contains("_dt_") ? 'D' : 'S';
        }

        static JToken Value(JObject row, string column)
        {
            var token = row.GetValue(column, StringComparison.OrdinalIgnoreCase);
            return token == null || token.Type == JTokenType.Null || (token is JValue && ((JValue)token).Value == null) ? null : token;
        }

        static void WriteTable(BinaryWriter writer, SyncTable spec, List<KeyValuePair<string, char>> columns, List<JObject> rows, bool replaceAll)
        {
            writer.Write(spec.Name);
            writer.Write(replaceAll);
            writer.Write(rows.Count);
            writer.Write(columns.Count);
            foreach (var column in columns)
            {
                writer.Write(column.Value);
                writer.Write(column.Key);
                writer.Write(true);
            }
            writer.Write(spec.Key == null ? 0 : 1);
            if (spec.Key != null)
            {
                writer.Write(spec.Key);
            }

            foreach (var row in rows)
            {
                foreach (var column in columns)
                {
                    var value = Value(row, column.Key);
                    writer.Write(value != null);
                    if (value == null)
                    {
                        continue;
                    }
                    switch (column.Value)
                    {
                        case 'I':
                            writer.Write(value.Type == JTokenType.Boolean ? ((bool)value ? 1 : 0) : (int)value);
                            break;
                        case 'N':
                            writer.Write((double)value);
                            break;
                        case 'G':
                            writer.Write(Text(value).ToLowerInvariant());
                            break;
                        default:
                            writer.Write(Text(value));
                            break;
                    }
                }
            }
        }

        static string Text(JToken value)
        {
            return value.Type == JTokenType.String ? (string)value : value.ToString(Formatting.None);
        }

        #endregion
    }
}
