// Stand-in for the ZenleLin web server's EIS inventory service (EIS30/Transactions.svc): the SOAP 1.1 operation
// Transaction(sID, sAuthID, sXml) of contract ITransactions (namespace http://tempuri.org/), answered from the inventory
// data (serials, models, statuses, watch list, current transactions and their serials, billing items, count archives).
// sID/sAuthID must name a device this server activated. The answer is "Error|message" or XML with <eisrecord> elements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public static class EisRoutes
    {
        #region Constants

        static readonly XNamespace _soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace _tempuri = "http://tempuri.org/";
        const string TransactionAction = "http://tempuri.org/ITransactions/Transaction";

        static readonly Dictionary<string, string> _processStatus = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Hold", "H" }, { "Exceptions", "EX" }, { "InProcess", "P" }
        };

        static readonly Dictionary<string, string> _processStatusText = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "H", "On Hold" }, { "EX", "Exceptions" }, { "P", "In Process" }
        };

        #endregion

        #region Routes

        public static void Map(WebApplication app, DataStore store)
        {
            app.MapPost("/EIS30/Transactions.svc", async (HttpRequest request) =>
            {
                string text;
                using (var reader = new StreamReader(request.Body))
                {
                    text = await reader.ReadToEndAsync();
                }
                var action = (request.Headers["SOAPAction"].FirstOrDefault() ?? string.Empty).Trim('"');
                XElement operation;
                try
                {
                    operation = XDocument.Parse(text).Root.Element(_soap + "Body")?.Elements().FirstOrDefault();
                }
                catch (System.Xml.XmlException)
                {
                    operation = null;
                }
                if (action != TransactionAction || operation == null || operation.Name != _tempuri + "Transaction")
                {
                    return Fault("The EIS service answers only ITransactions/Transaction.");
                }

                string answer;
                lock (store.SyncRoot)
                {
                    answer = Transaction(store, (string)operation.Element(_tempuri + "sID"), (string)operation.Element(_tempuri + "sAuthID"), (string)operation.Element(_tempuri + "sXml"));
                }
                var reply = new XElement(_soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", _soap),
                    new XElement(_soap + "Body",
                        new XElement(_tempuri + "TransactionResponse",
                            new XElement(_tempuri + "TransactionResult", answer))));
                return Results.Text(reply.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
            });
        }

        static IResult Fault(string message)
        {
            var fault = new XElement(_soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", _soap),
                new XElement(_soap + "Body",
                    new XElement(_soap + "Fault",
                        new XElement("faultcode", "s:Client"),
                        new XElement("faultstring", message))));
            return Results.Text(fault.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8", null, StatusCodes.Status500InternalServerError);
        }

        #endregion

        #region Transaction

        /// <summary>One EIS transaction: the device checked, the request's header read, its trantype and options answered; hold SyncRoot.</summary>
        public static string Transaction(DataStore store, string sID, string sAuthID, string sXml)
        {
            if (Caller.FindDevice(store, Rows.ToGuid(sAuthID), Rows.ToGuid(sID)) == null)
            {
                return "Error|This device is not activated.";
            }
            XElement transaction;
            try
            {
                transaction = XElement.Parse(sXml ?? string.Empty);
            }
            catch (System.Xml.XmlException ex)
            {
                return "Error|The transaction is not valid XML: " + ex.Message;
            }
            var header = transaction.Element("header") ?? new XElement("header");
            var record = transaction.Element("details")?.Element("record") ?? new XElement("record");
            var tranType = (string)header.Element("trantype") ?? string.Empty;
            var options = (string)header.Element("options") ?? string.Empty;
            var tranNum = (string)header.Element("trannum");
            var fromSite = (string)header.Element("fromsiteid");

            if (tranType.Equals("TCI", StringComparison.OrdinalIgnoreCase))
            {
                return CheckIn(store, (string)header.Element("tositeid"), (string)header.Element("referencenum"), record);
            }
            if (!tranType.Equals("SIV", StringComparison.OrdinalIgnoreCase))
            {
                return "Error|Unknown transaction type " + tranType + ".";
            }

            if (options.StartsWith("TransactionCurrentHeaderBySiteAndUser_", StringComparison.OrdinalIgnoreCase))
            {
                string status;
                return _processStatus.TryGetValue(options.Substring(options.IndexOf('_') + 1), out status)
                    ? Records(Headers(store, (string)header.Element("miscdata"), fromSite).Where(h => h.Matches("TCH_c_ProcessStatus", status)).Select(h => OpenTransaction(store, h)))
                    : "Error|Unknown option " + options + ".";
            }
            switch (options.ToLowerInvariant())
            {
                case "serialaddresslookup":
                    return Records(new[] { SerialData(store, (string)record.Element("serial")) });
                case "transactioncurrent_release":
                    return Release(store, tranNum);
                case "transactioncurrent_delete":
                    return Delete(store, tranNum, fromSite, null);
                case "transactioncurrentdetail_delete":
                    return Delete(store, tranNum, fromSite, (string)record.Element("serial"));
                case "transactioncurrentdetail_getlist":
                    return Records(Details(store, tranNum).Select(d => SerialSummary(store, d)));
                case "exceptiondetail":
                    return Records(Details(store, (string)record.Element("trannum")).Where(d => d.Str("TCD_c_ExceptionCode") != null).Select(d => new XElement("eisrecord",
                        new XElement("serial", d.Str("TCD_c_Serial")),
                        new XElement("result", d.Str("TCD_c_ExceptionCode")),
                        new XElement("resultmsg", d.Str("TCD_c_ExceptionMsg")),
                        new XElement("detailtype", d.Str("TCD_c_DetailType")))));
                case "inventorydetailbysite":
                    return Records(store.Table("InventorySerialMaster").Where(s => s.Is("ism_u_sim_u_row_id", SiteRowId(store, fromSite))).Select(s => InventorySummary(store, s)));
                case "inventorycountarchive":
                    return Records(store.Table("InventoryCountArchive").Where(a => a.Is("ica_u_sim_u_row_id", SiteRowId(store, fromSite)))
                        .OrderByDescending(a => a.Str("ica_d_start_date"), StringComparer.Ordinal)
                        .Select(a => new XElement("eisrecord", a.Properties().Where(p => p.Name.StartsWith("ica_") && p.Name != "ica_u_sim_u_row_id").Select(p => Field(p.Name, p.Value)))));
                case "getavailablebimsbyserial":
                    return AvailableBillingItems(store, (string)record.Element("serial"), (string)record.Element("billingentity"));
                case "serialupdatecheckonlynoupdate":
                    return Records(new[] { CheckSerial(store, (string)record.Element("serial"), fromSite, (string)header.Element("referencenum")) });
                case "transactioncountsbysiteanduser":
                    var mine = Headers(store, (string)header.Element("miscdata"), fromSite).ToList();
                    var user = User(store, (string)header.Element("miscdata"));
                    return Records(new[] { new XElement("eisrecord",
                        new XElement("nHoldCount", mine.Count(h => h.Matches("TCH_c_ProcessStatus", "H"))),
                        new XElement("nExceptionCount", mine.Count(h => h.Matches("TCH_c_ProcessStatus", "EX"))),
                        new XElement("nInProcessCount", mine.Count(h => h.Matches("TCH_c_ProcessStatus", "P"))),
                        new XElement("nPrintQueueCount", store.Table("PrintQueue").Count(p => user != null && p.Is("prq_u_usm_u_row_id", user.Id("usm_u_row_id")) && !p.Matches("prq_c_status", "I")))) });
                default:
                    return "Error|Unknown option " + options + ".";
            }
        }

        #endregion

        #region Answers

        static string Records(IEnumerable<XElement> records)
        {
            return new XElement("eisrecords", records).ToString(SaveOptions.DisableFormatting);
        }

        static XElement Result(bool ok, string message)
        {
            return new XElement("eisrecord", new XElement("result", ok ? "OK" : "fail"), new XElement("resultmsg", message));
        }

        static XElement Field(string name, JToken value)
        {
            var text = value == null || value.Type == JTokenType.Null ? string.Empty : value.Type == JTokenType.Boolean ? ((bool)value ? "1" : "0") : value.ToString();
            return new XElement(name, text);
        }

        static XElement SerialData(DataStore store, string serial)
        {
            var row = Serial(store, serial);
            if (row == null)
            {
                return new XElement("eisrecord", new XElement("cLookup", serial), new XElement("resultmsg", string.Format("Serial {0} was not found.", serial)));
            }
            var model = Model(store, row);
            var status = Status(store, row.Id("ism_u_ctm_u_row_id_ism_status"));
            var transaction = store.Table("TransactionCurrentHeader").FirstOrDefault(h => h.Matches("TCH_c_TranNum", row.Str("ism_c_trannum")));
            var record = new XElement("eisrecord",
                new XElement("cLookup", serial),
                new XElement("cDetailType", "S"),
                Field("ism_i_id", row["ism_i_id"]),
                new XElement("ism_c_Serial", row.Str("ism_c_Serial")),
                new XElement("cStatus", status?.Str("ctm_c_description")),
                new XElement("cCurrentSiteID", SiteCode(store, row.Id("ism_u_sim_u_row_id"))),
                new XElement("cToSiteID", SiteCode(store, row.Id("ism_u_sim_u_row_id_to"))),
                new XElement("ism_d_create_date", row.Str("ism_d_create_date")),
                new XElement("ism_d_last_mod_date", row.Str("ism_d_last_mod_date")),
                new XElement("ism_c_last_mod_user", row.Str("ism_c_last_mod_user")),
                new XElement("ism_c_trantype", row.Str("ism_c_trantype")),
                new XElement("ism_c_trannum", row.Str("ism_c_trannum")),
                new XElement("iim_c_Model", model?.Str("iim_c_model")),
                new XElement("THH_c_ReferenceNum", transaction?.Str("TCH_c_ReferenceNum")));
            for (var i = 1; i <= 5; i++)
            {
                record.Add(new XElement("cAddress" + i, row.Str("ism_c_attribute" + i)), new XElement("iim_c_Address" + i + "Caption", model?.Str("iim_c_address" + i + "caption")));
            }
            foreach (var column in new[] { "ism_c_billing_current_entity", "ism_c_billing_current_status", "ism_c_billing_current_location" })
            {
                record.Add(new XElement(column, row.Str(column)));
            }
            record.Add(new XElement("ism_c_billing_current_updated", row.Str("ism_d_billing_current_updated")));
            return record;
        }

        static XElement InventorySummary(DataStore store, JObject serial)
        {
            var status = Status(store, serial.Id("ism_u_ctm_u_row_id_ism_status"));
            var model = Model(store, serial);
            var watch = Watched(store, serial.Str("ism_c_Serial"));
            return new XElement("eisrecord",
                new XElement("ism_u_row_id", serial.Str("ism_u_row_id")),
                new XElement("ism_c_serial", serial.Str("ism_c_Serial")),
                new XElement("wlm_u_row_id", watch?.Str("wlm_u_row_id")),
                new XElement("iim_c_FcstName", model?.Str("iim_c_fcstname")),
                new XElement("iim_c_description", model?.Str("iim_c_description")),
                new XElement("cStatus", status?.Str("ctm_c_description")),
                new XElement("cStatusID", status?.Str("ctm_c_id")),
                new XElement("ism_d_CurrentSiteDate", serial.Str("ism_d_currentsitedate")),
                Field("bCanBeInstalled", status?["bCanBeInstalled"]));
        }

        static XElement OpenTransaction(DataStore store, JObject header)
        {
            string status;
            _processStatusText.TryGetValue(header.Str("TCH_c_ProcessStatus") ?? string.Empty, out status);
            return new XElement("eisrecord",
                new XElement("TCH_c_TranNum", header.Str("TCH_c_TranNum")),
                new XElement("TCH_d_create_date", header.Str("TCH_d_create_date")),
                new XElement("TCH_c_ProcessStatus", header.Str("TCH_c_ProcessStatus")),
                new XElement("TCH_c_TranType", header.Str("TCH_c_TranType")),
                new XElement("TCH_u_ctm_u_row_id_ISM_Status", header.Str("TCH_u_ctm_u_row_id_ISM_Status")),
                new XElement("TCH_c_last_mod_user", header.Str("TCH_c_last_mod_user")),
                new XElement("TCH_c_ReferenceNum", header.Str("TCH_c_ReferenceNum")),
                new XElement("cStatus", status),
                new XElement("cSiteFrom", SiteCode(store, header.Id("TCH_u_sim_u_row_id_from"))),
                new XElement("cSiteTo", SiteCode(store, header.Id("TCH_u_sim_u_row_id_to"))),
                new XElement("nTotalSerials", Details(store, header.Str("TCH_c_TranNum")).Count()),
                new XElement("result", "OK"));
        }

        static XElement SerialSummary(DataStore store, JObject detail)
        {
            var serial = Serial(store, detail.Str("TCD_c_Serial"));
            var model = serial == null ? null : Model(store, serial);
            var watch = Watched(store, detail.Str("TCD_c_Serial"));
            var exception = detail.Str("TCD_c_ExceptionCode") != null;
            return new XElement("eisrecord",
                new XElement("TCD_u_row_id", detail.Str("TCD_u_row_id")),
                new XElement("TCD_d_last_mod_date", detail.Str("TCD_d_last_mod_date")),
                new XElement("TCD_c_Serial", detail.Str("TCD_c_Serial")),
                new XElement("TCD_c_ExceptionCode", detail.Str("TCD_c_ExceptionCode")),
                new XElement("TCD_c_ExceptionMsg", detail.Str("TCD_c_ExceptionMsg")),
                new XElement("iim_c_description", model?.Str("iim_c_description")),
                new XElement("cException", exception ? "Y" : "N"),
                new XElement("cBillingEntityHeadend", serial?.Str("ism_c_billing_current_entity")),
                new XElement("cAlert", watch == null ? string.Empty : "Watch list: " + watch.Str("wlr_c_description")),
                new XElement("cRowColor", exception ? "Red" : watch != null ? "Orange" : string.Empty),
                new XElement("nAddToAlertCounter", watch == null ? 0 : 1));
        }

        /// <summary>SerialUpdateCheckOnlyNoUpdate: may the serial go on a transaction from the site (watch list unless suppressed)?</summary>
        static XElement CheckSerial(DataStore store, string serial, string fromSite, string referenceNum)
        {
            var row = Serial(store, serial);
            var currentSite = row == null ? null : SiteCode(store, row.Id("ism_u_sim_u_row_id"));
            var watch = Watched(store, serial);
            string code, alert, color;
            if (row == null)
            {
                code = "NotFound";
                alert = string.Format("Serial {0} was not found.", serial);
                color = "Red";
            }
            else if (!string.IsNullOrEmpty(fromSite) && !string.Equals(currentSite, fromSite, StringComparison.OrdinalIgnoreCase))
            {
                code = "WrongSite";
                alert = string.Format("Serial {0} is at site {1}.", row.Str("ism_c_Serial"), currentSite);
                color = "Yellow";
            }
            else if (watch != null && !string.Equals(referenceNum, "SuppressWatchlist", StringComparison.OrdinalIgnoreCase))
            {
                code = "WatchList";
                alert = string.Format("Serial {0} is on the watch list: {1}", row.Str("ism_c_Serial"), watch.Str("wlr_c_description"));
                color = "Orange";
            }
            else
            {
                code = "OK";
                alert = string.Empty;
                color = "Green";
            }
            return new XElement("eisrecord",
                new XElement("ism_c_serial", row?.Str("ism_c_Serial") ?? serial),
                new XElement("cAlert", alert),
                new XElement("cRowColor", color),
                new XElement("bDisplayAlert", code != "OK"),
                new XElement("cResultCode", code),
                new XElement("cResutlCurrentSiteID", currentSite));
        }

        static string AvailableBillingItems(DataStore store, string serial, string billingEntity)
        {
            var row = Serial(store, serial);
            if (row == null)
            {
                return Records(new[] { Result(false, string.Format("Serial {0} was not found.", serial)) });
            }
            return Records(store.Table("BillingItemMaster")
                .Where(b => b.Is("bim_u_iim_u_row_id", row.Id("ism_u_iim_u_row_id")) && b.Matches("bim_c_billingentity", billingEntity))
                .Select(b => new XElement("eisrecord", new XElement("result", "OK"), new XElement("resultmsg"),
                    new XElement("bim_c_id", b.Str("bim_c_id")), new XElement("bim_u_row_id", b.Str("bim_u_row_id")))));
        }

        /// <summary>TransactionCurrent_Release: a transaction on hold (or with exceptions) goes in for processing.</summary>
        static string Release(DataStore store, string tranNum)
        {
            var header = store.Table("TransactionCurrentHeader").FirstOrDefault(h => h.Matches("TCH_c_TranNum", tranNum));
            if (header == null)
            {
                return Records(new[] { Result(false, string.Format("Transaction {0} was not found.", tranNum)) });
            }
            if (!header.Matches("TCH_c_ProcessStatus", "H") && !header.Matches("TCH_c_ProcessStatus", "EX"))
            {
                return Records(new[] { Result(false, string.Format("Transaction {0} is already in process.", tranNum)) });
            }
            header["TCH_c_ProcessStatus"] = "P";
            header["TCH_d_last_mod_date"] = DataStore.Now();
            store.Save("TransactionCurrentHeader");
            return Records(new[] { Result(true, string.Format("Transaction {0} was released.", tranNum)) });
        }

        /// <summary>TransactionCurrent_Delete (serial null) or TransactionCurrentDetail_Delete of a transaction of the site.</summary>
        static string Delete(DataStore store, string tranNum, string fromSite, string serial)
        {
            var headers = store.Table("TransactionCurrentHeader");
            var header = headers.FirstOrDefault(h => h.Matches("TCH_c_TranNum", tranNum) && h.Is("TCH_u_sim_u_row_id_from", SiteRowId(store, fromSite)));
            if (header == null)
            {
                return Records(new[] { Result(false, string.Format("Transaction {0} was not found at site {1}.", tranNum, fromSite)) });
            }
            var details = store.Table("TransactionCurrentDetail");
            if (serial == null)
            {
                headers.Remove(header);
                details.RemoveAll(d => d.Matches("TCD_c_TranNum", tranNum));
                store.Save("TransactionCurrentHeader");
                store.Save("TransactionCurrentDetail");
                return Records(new[] { Result(true, string.Format("Transaction {0} was deleted.", tranNum)) });
            }
            if (details.RemoveAll(d => d.Matches("TCD_c_TranNum", tranNum) && d.Matches("TCD_c_Serial", serial)) == 0)
            {
                return Records(new[] { Result(false, string.Format("Serial {0} is not on transaction {1}.", serial, tranNum)) });
            }
            store.Save("TransactionCurrentDetail");
            return Records(new[] { Result(true, string.Format("Serial {0} was removed from transaction {1}.", serial, tranNum)) });
        }

        /// <summary>TCI: a serial of a known model checked in at a site, with its addresses.</summary>
        static string CheckIn(DataStore store, string toSite, string referenceNum, XElement record)
        {
            var serial = (string)record.Element("serial");
            var modelName = (string)record.Element("model");
            var site = SiteRowId(store, toSite);
            var model = store.Table("InventoryItemMaster").FirstOrDefault(m => m.Matches("iim_c_model", modelName));
            var existing = Serial(store, serial);
            string message = null;
            if (string.IsNullOrWhiteSpace(serial))
            {
                message = "A serial number is required.";
            }
            else if (model == null)
            {
                message = string.Format("Model {0} was not found.", modelName);
            }
            else if (site == null)
            {
                message = string.Format("Site {0} was not found.", toSite);
            }
            else if (existing != null)
            {
                message = string.Format("Serial {0} is already in inventory at site {1}.", existing.Str("ism_c_Serial"), SiteCode(store, existing.Id("ism_u_sim_u_row_id")));
            }
            if (message != null)
            {
                return new XElement("eisrecords", new XElement("transinfo", new XElement("tranok", 0)), Result(false, message)).ToString(SaveOptions.DisableFormatting);
            }

            var serials = store.Table("InventorySerialMaster");
            var now = DataStore.Now();
            var row = new JObject
            {
                ["ism_u_row_id"] = Guid.NewGuid().ToString(),
                ["ism_i_id"] = serials.Select(s => s.Int("ism_i_id")).DefaultIfEmpty().Max() + 1,
                ["ism_c_Serial"] = serial.Trim(),
                ["ism_u_iim_u_row_id"] = model.Str("iim_u_row_id"),
                ["ism_u_sim_u_row_id"] = site.ToString(),
                ["ism_u_ctm_u_row_id_ism_status"] = store.Table("InventoryStatus").FirstOrDefault(s => s.Matches("ctm_c_id", "AV"))?.Str("ctm_u_row_id"),
                ["ism_d_create_date"] = now,
                ["ism_d_last_mod_date"] = now,
                ["ism_d_currentsitedate"] = now,
                ["ism_c_trantype"] = "TCI",
                ["ism_c_trannum"] = referenceNum,
            };
            var addresses = record.Element("addresses")?.Elements("record").Select(a => (string)a).ToList() ?? new List<string>();
            for (var i = 1; i <= 5; i++)
            {
                row["ism_c_attribute" + i] = i <= addresses.Count && !string.IsNullOrEmpty(addresses[i - 1]) ? addresses[i - 1] : null;
            }
            serials.Add(row);
            store.Save("InventorySerialMaster");
            return new XElement("eisrecords", new XElement("transinfo", new XElement("tranok", 1)), Result(true, string.Empty)).ToString(SaveOptions.DisableFormatting);
        }

        #endregion

        #region Data

        static JObject Serial(DataStore store, string serial)
        {
            return store.Table("InventorySerialMaster").FirstOrDefault(s => s.Matches("ism_c_Serial", serial));
        }

        static JObject Model(DataStore store, JObject serial)
        {
            return store.Table("InventoryItemMaster").FirstOrDefault(m => m.Is("iim_u_row_id", serial.Id("ism_u_iim_u_row_id")));
        }

        static JObject Status(DataStore store, Guid? ctm_u_row_id)
        {
            return store.Table("InventoryStatus").FirstOrDefault(s => s.Is("ctm_u_row_id", ctm_u_row_id));
        }

        static JObject Watched(DataStore store, string serial)
        {
            return store.Table("WatchListMaster").FirstOrDefault(w => w.Matches("wlm_c_SourceType", "S") && w.Matches("wlm_c_sourcevalue", serial));
        }

        static JObject User(DataStore store, string nameOrId)
        {
            return store.Table("UserMaster").FirstOrDefault(u => u.Matches("usm_c_user_name", nameOrId) || u.Is("usm_u_row_id", Rows.ToGuid(nameOrId)));
        }

        /// <summary>The current transactions a user made at a site (by site id), oldest first.</summary>
        static IEnumerable<JObject> Headers(DataStore store, string user, string siteId)
        {
            var userName = User(store, user)?.Str("usm_c_user_name");
            var site = SiteRowId(store, siteId);
            return store.Table("TransactionCurrentHeader")
                .Where(h => h.Matches("TCH_c_create_user", userName) && h.Is("TCH_u_sim_u_row_id_from", site))
                .OrderBy(h => h.Str("TCH_d_create_date"), StringComparer.Ordinal);
        }

        static IEnumerable<JObject> Details(DataStore store, string tranNum)
        {
            return store.Table("TransactionCurrentDetail").Where(d => d.Matches("TCD_c_TranNum", tranNum));
        }

        static Guid? SiteRowId(DataStore store, string siteId)
        {
            return store.Table("SiteMaster").FirstOrDefault(s => s.Matches("sim_c_site_id", siteId))?.Id("sim_u_row_id");
        }

        static string SiteCode(DataStore store, Guid? sim_u_row_id)
        {
            return store.Table("SiteMaster").FirstOrDefault(s => s.Is("sim_u_row_id", sim_u_row_id))?.Str("sim_c_site_id");
        }

        #endregion
    }
}
