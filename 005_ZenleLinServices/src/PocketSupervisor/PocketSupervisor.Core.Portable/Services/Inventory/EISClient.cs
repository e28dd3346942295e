/*
 * Wraps a SOAP transaction service for inventory work. Each public method builds a small XML
 * transaction document, with a header of trantype, options and site, transaction or user values
 * and sometimes a details record, and sends it as one string through a freshly created
 * TransactionsClient. It then maps the XML reply's eisrecord elements into model objects. The
 * client's completion event is bridged to a Task by a TaskCompletionSource whose handler is
 * attached before TransactionAsync starts the call. In most methods a reply starting with "Error"
 * is a failure, surfaced either as a faulted task via CreateException or as a Success=false or
 * null result. The class holds no fields, and the protected helpers at the end build the client,
 * read child element text and shape exceptions.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Newtonsoft.Json;

using ZenleLin.Models.Inventory;
using ZenleLin.Services.QuaralinEIS;

namespace ZenleLin.Services.Inventory
{
    /// <summary>
    /// Has no state. Every call builds its own service client, handler and TaskCompletionSource, so
    /// one instance can serve overlapping calls without their replies mixing.
    /// </summary>
    public class EISClient
    {
        public EISClient()
        {
        }

        /// <summary>
        /// Asks for every record held for one serial (option SerialAddressLookup, detailtype S) and
        /// maps each eisrecord to a SerialData. The task faults with CreateException's text for an
        /// "Error" reply. Otherwise it completes with the list, which is empty when the reply has
        /// no eisrecord elements.
        /// </summary>
        public Task<List<SerialData>> LookupSerialNumber(string serialNumber)
        {
            // The TaskCompletionSource may be completed only once, and each branch of the handler
            // completes it exactly once.
            var task = new TaskCompletionSource<List<SerialData>>();
            var client = this.CreateServiceClient();
            // The handler is attached before TransactionAsync is called below, so the completion
            // event cannot be raised before anyone listens.
            client.TransactionCompleted += (sndr, args) =>
            {
                // The StartsWith test is case-sensitive, so only text beginning with exactly
                // "Error" is kept out of XML parsing.
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    // LINQ to XML matches element names case-sensitively, so keys such as
                    // "ism_i_id" and "ism_c_trantype" must keep the server's spelling even where
                    // the property differs in case. ReadXmlString fields become "" when the child
                    // is missing. ReadValue fields take the default written beside each name:
                    // null, 0 or new DateTime(), which is DateTime.MinValue.
                    var data = document.Descendants("eisrecord")
                                       .Select(d => new SerialData()
                                       {
                                            cLookup = ReadXmlString(d, "cLookup"),
                                            cDetailType = d.ReadValue<string>("cDetailType", null),
                                            ism_i_ID = d.ReadValue<Int32>("ism_i_id", 0),
                                            ism_c_Serial = d.ReadValue<string>("ism_c_Serial", null),
                                            cStatus = ReadXmlString(d, "cStatus"),
                                            cCurrentSiteID = ReadXmlString(d, "cCurrentSiteID"),
                                            cToSiteID = ReadXmlString(d, "cToSiteID"),
                                            ism_d_create_date = d.ReadValue<DateTime>("ism_d_create_date", new DateTime()),
                                            ism_d_last_mod_date = d.ReadValue<DateTime>("ism_d_last_mod_date", new DateTime()),
                                            ism_c_last_mod_user = ReadXmlString(d, "ism_c_last_mod_user"),
                                            ism_c_TranType = ReadXmlString(d, "ism_c_trantype"),
                                            ism_c_TranNum = ReadXmlString(d, "ism_c_trannum"),
                                            iim_c_Model = ReadXmlString(d, "iim_c_Model"),
                                            cAddress1 = ReadXmlString(d, "cAddress1"),
                                            cAddress2 = ReadXmlString(d, "cAddress2"),
                                            cAddress3 = ReadXmlString(d, "cAddress3"),
                                            cAddress4 = ReadXmlString(d, "cAddress4"),
                                            cAddress5 = ReadXmlString(d, "cAddress5"),
                                            iim_c_Address1Caption = ReadXmlString(d, "iim_c_Address1Caption"),
                                            iim_c_Address2Caption = ReadXmlString(d, "iim_c_Address2Caption"),
                                            iim_c_Address3Caption = ReadXmlString(d, "iim_c_Address3Caption"),
                                            iim_c_Address4Caption = ReadXmlString(d, "iim_c_Address4Caption"),
                                            iim_c_Address5Caption = ReadXmlString(d, "iim_c_Address5Caption"),
                                            ism_c_billing_current_entity = ReadXmlString(d, "ism_c_billing_current_entity"),
                                            ism_c_billing_current_status = ReadXmlString(d, "ism_c_billing_current_status"),
                                            ism_c_billing_current_location = ReadXmlString(d, "ism_c_billing_current_location"),
                                            ism_c_billing_current_updated = ReadXmlString(d, "ism_c_billing_current_updated"),
                                            THH_c_ReferenceNum = ReadXmlString(d, "THH_c_ReferenceNum"),
                                            cResultMessage = ReadXmlString(d, "resultmsg")
                                       })
                                       .ToList();

                    task.SetResult(data);
                }
                else
                {
                    // Awaiting callers then see an Exception whose message is the part after the
                    // first '|' of the reply, or the whole reply when it has no '|'.
                    task.SetException(this.CreateException(args.Result));
                }

            };

            // XElement escapes its text content, so characters such as < or & in serialNumber are
            // sent as entities and do not break the request document.
            var xml = new XDocument(
                          new XElement("transaction",
                              new XElement("header",
                                  new XElement("trantype", "siv"),
                                  new XElement("options", "SerialAddressLookup")
                              ),
                              new XElement("details",
                                  new XElement("record",
                                      new XElement("serial", serialNumber),
                                      new XElement("detailtype", "S"))
                                  )
                              ));

            // Device id and activation guid identify the caller to the service. They are read from
            // AppContext.Current at send time, not when the instance is created.
            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            // Returned before the reply arrives; awaiting it waits for the handler above to call
            // SetResult or SetException.
            return task.Task;

        }

        /// <summary>
        /// Releases the current transaction tch_c_tranum (option TransactionCurrent_Release) and
        /// reports the outcome as an UpdateTransactionResponse. Unlike LookupSerialNumber, this
        /// method never faults the task; every failure comes back with Success false.
        /// </summary>
        public Task<UpdateTransactionResponse> Release(string tch_c_tranum)
        {
            var task = new TaskCompletionSource<UpdateTransactionResponse>();
            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    // Only the first eisrecord counts. Success is true only when its result text,
                    // upper-cased, equals "OK", so "ok" also passes. A missing result reads as
                    // "fail" and gives false, and a missing resultmsg also reads as "fail".
                    var data = document.Descendants("eisrecord")
                                       .Select(d => new UpdateTransactionResponse()
                                       {
                                           Success = ReadXmlString(d, "result", "fail").ToUpper() == "OK",
                                           Message = ReadXmlString(d, "resultmsg", "fail")
                                       }).FirstOrDefault();

                    // A reply with no eisrecord makes FirstOrDefault return null. That null is
                    // replaced by a fixed failure message, so callers always get a non-null
                    // response.
                    if (data == null)
                    {
                        task.SetResult(new UpdateTransactionResponse { Success = false, Message = "Error Releasing Transaction.  Please try again later or contact technical support." });
                    }
                    else
                    {
                        task.SetResult(data);
                    }


                }
                else
                {
                    // The raw reply, including its "Error" prefix and any '|' separated parts,
                    // becomes the Message; CreateException's splitting is not applied here.
                    task.SetResult(new UpdateTransactionResponse() { Success = false, Message = args.Result });
                }

            };

            // The transaction number travels in the header, and no details element is sent for
            // this option.
            var xml = new XDocument(
                          new XElement("transaction",
                              new XElement("header",
                                  new XElement("trantype", "SIV"),
                                  new XElement("options", "TransactionCurrent_Release"),
                                  new XElement("trannum", tch_c_tranum))));

            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;

        }

        /// <summary>
        /// Deletes the current transaction tch_c_tranum at site cFromSiteId (option
        /// TransactionCurrent_Delete). Reply handling is the same as in Release: only the first
        /// eisrecord counts, Success needs "OK", and empty or "Error" replies give Success false.
        /// </summary>
        public Task<UpdateTransactionResponse> Delete(string tch_c_tranum, string cFromSiteId)
        {
            var task = new TaskCompletionSource<UpdateTransactionResponse>();
            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    var data = document.Descendants("eisrecord")
                                       .Select(d => new UpdateTransactionResponse()
                                       {
                                           Success = ReadXmlString(d, "result", "fail").ToUpper() == "OK",
                                           Message = ReadXmlString(d, "resultmsg", "fail")
                                       }).FirstOrDefault();

                    if (data == null)
                    {
                        task.SetResult(new UpdateTransactionResponse { Success = false, Message = "Error Releasing Transaction.  Please try again later or contact technical support." });
                    }
                    else
                    {
                        task.SetResult(data);
                    }


                }
                else
                {
                    task.SetResult(new UpdateTransactionResponse() { Success = false, Message = args.Result });
                }

            };

            // Same header layout as Release with fromsiteid added; no details element.
            var xml = new XDocument(
                          new XElement("transaction",
                              new XElement("header",
                                  new XElement("trantype", "SIV"),
                                  new XElement("options", "TransactionCurrent_Delete"),
                                  new XElement("trannum", tch_c_tranum),
                                  new XElement("fromsiteid", cFromSiteId))));

            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;

        }

        /// <summary>
        /// Lists the serialized inventory at one site (option InventoryDetailBySite), one
        /// InventorySummary per eisrecord. Row ids, dates and the install flag go through the
        /// ReadGuid, ReadNullableGuid, ReadDateTime and ReadBool element helpers. Missing or
        /// malformed values are handled however those helpers handle them.
        /// </summary>
        public Task<List<InventorySummary>> GetSiteInventory(string site_id)
        {
            var task = new TaskCompletionSource<List<InventorySummary>>();

            var client = CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                XDocument document = XDocument.Parse(args.Result);
                // wlm_c_wlr_c_id and cStatusID are both filled from the same cStatusID element, so
                // the two properties always hold the same text.
                var records = document.Descendants("eisrecord")
                                   .Select(d => new InventorySummary
                                   {
                                       ism_u_row_id = d.ReadGuid("ism_u_row_id"),
                                       ism_c_serial = d.ReadValue<string>("ism_c_serial", null),
                                       wlm_u_row_id = d.ReadNullableGuid("wlm_u_row_id"),
                                       wlm_c_wlr_c_id = d.ReadValue<string>("cStatusID", null),
                                       iim_c_FcstName = d.ReadValue<string>("iim_c_FcstName", null),
                                       iim_c_description = d.ReadValue<string>("iim_c_description", null),
                                       cStatus = d.ReadValue<string>("cStatus", null),
                                       cStatusID = d.ReadValue<string>("cStatusID", null),
                                       ism_d_CurrentSiteDate = d.ReadDateTime("ism_d_CurrentSiteDate"),
                                       bCanBeInstalled = d.ReadBool("bCanBeInstalled")

                                   })
                                   .ToList();

                // A parsed reply without eisrecord elements completes the task with an empty list,
                // not null.
                task.SetResult(records);
            };

            // site_id is sent as the header's fromsiteid; this option needs no details element.
            var xml = new XDocument(
                new XElement("transaction",
                    new XElement("header",
                        new XElement("trantype", "SIV"),
                        new XElement("options", "InventoryDetailBySite"),
                        new XElement("fromsiteid", site_id))));
            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;
        }

        /// <summary>
        /// Fetches the archived inventory counts for a site (option InventoryCountArchive), one
        /// InventoryCountArchive per eisrecord. Each per-category counter defaults to 0 when its
        /// element is missing.
        /// </summary>
        public Task<List<InventoryCountArchive>> GetInventoryCountArchive(string site_id)
        {
            var task = new TaskCompletionSource<List<InventoryCountArchive>>();

            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                XDocument document = XDocument.Parse(args.Result);
                // A missing description shows as "????" instead of null. StartDate is a display
                // string: the start date's ToString() in the current culture when ReadDateTime
                // yields a value, otherwise "?". The element is read twice, once for the test and
                // once for the value.
                var records = document.Descendants("eisrecord")
                                   .Select(d => new InventoryCountArchive
                                               {
                                                   ica_u_row_id = d.ReadGuid("ica_u_row_id"),
                                                   ica_d_create_date = d.ReadDateTime("ica_d_create_date"),
                                                   ica_d_start_date = d.ReadDateTime("ica_d_start_date"),
                                                   ica_d_end_date = d.ReadDateTime("ica_d_end_date"),
                                                   ica_c_description = d.ReadValue<string>("ica_c_description", "????"),
                                                   ica_c_mode = d.ReadValue<string>("ica_c_mode", null),
                                                   ica_c_count_status = d.ReadValue<string>("ica_c_count_status", null),
                                                   ica_i_ism_count = d.ReadValue<Int32>("ica_i_ism_count", 0),
                                                   ica_i_uploaded = d.ReadValue<Int32>("ica_i_uploaded", 0),
                                                   ica_i_ok = d.ReadValue<Int32>("ica_i_ok", 0),
                                                   ica_i_site = d.ReadValue<Int32>("ica_i_site", 0),
                                                   ica_i_model = d.ReadValue<Int32>("ica_i_model", 0),
                                                   ica_i_status = d.ReadValue<Int32>("ica_i_status", 0),
                                                   ica_i_missing = d.ReadValue<Int32>("ica_i_missing", 0),
                                                   ica_i_billing = d.ReadValue<Int32>("ica_i_billing", 0),
                                                   ica_i_unknown = d.ReadValue<Int32>("ica_i_unknown", 0),
                                                   ica_u_owner_u_row_id = d.ReadGuid("ica_u_owner_u_row_id"),
                                                   ica_c_owner = d.ReadValue<string>("ica_c_owner", null),
                                                   ica_c_email_to = d.ReadValue<string>("ica_c_email_to", null),
                                                   StartDate = d.ReadDateTime("ica_d_start_date").HasValue ? d.ReadDateTime("ica_d_start_date").Value.ToString() : "?"
                                               })
                                   .ToList();

                task.SetResult(records);
            };

            var xml = new XDocument(
                new XElement("transaction",
                    new XElement("header",
                        new XElement("trantype", "SIV"),
                        new XElement("options", "InventoryCountArchive"),
                        new XElement("fromsiteid", site_id))));
            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;
        }

        /// <summary>
        /// Asks which billing item masters can be used for a serial under a billing entity (option
        /// GetAvailableBIMsBySerial). Each eisrecord's result, resultmsg, bim_c_id and bim_u_row_id
        /// are returned as they come, so callers must inspect result and resultmsg themselves.
        /// </summary>
        public Task<List<BillingItemMasterEISResult>> GetAvailableBIMsBySerial(string serial, string billingEntity)
        {
            var task = new TaskCompletionSource<List<BillingItemMasterEISResult>>();

            var client = CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                XDocument document = XDocument.Parse(args.Result);
                var records = document.Descendants("eisrecord")
                                   .Select(d => new BillingItemMasterEISResult()
                                                    {
                                                        result = d.ReadValue<string>("result", null),
                                                        resultmsg = d.ReadValue<string>("resultmsg", null),
                                                        bim_c_id = d.ReadValue<string>("bim_c_id", null),
                                                        bim_u_row_id = d.ReadGuid("bim_u_row_id")
                                                    })
                                   .ToList();

                task.SetResult(records);
            };

            // serial, detailtype "S" and billingentity go in one details record, the layout
            // LookupSerialNumber uses plus the billingentity child.
            var xml = new XDocument(
                          new XElement("transaction",
                              new XElement("header",
                                  new XElement("trantype", "SIV"),
                                  new XElement("options", "GetAvailableBIMsBySerial")
                              ),
                              new XElement("details",
                                  new XElement("record",
                                      new XElement("serial", serial),
                                      new XElement("detailtype", "S"),
                                      new XElement("billingentity", billingEntity))
                                  )
                              ));

            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;
        }

        /// <summary>
        /// Outcome of AddModelToSerialNumber. Success comes from the reply's transinfo block;
        /// Message comes from the first eisrecord's resultmsg or a fixed fallback text.
        /// </summary>
        public class AddModelToSerialNumberResponse
        {
            public Boolean Success { get; set; }
            public String Message { get; set; } 
        }
        /// <summary>
        /// Sends a TCI transaction that records serialNumber with modelNumber and five address
        /// lines, at site cToSiteId under reference refNumber. The task is never faulted; every
        /// failure path completes with Success false.
        /// </summary>
        public Task<AddModelToSerialNumberResponse> AddModelToSerialNumber(
            string refNumber,
            string cToSiteId,
            string serialNumber,
            string modelNumber,
            string addr1,
            string addr2,
            string addr3,
            string addr4,
            string addr5 )
        {
            var task = new TaskCompletionSource<AddModelToSerialNumberResponse>();
            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    // Success is read from the first transinfo element, not from an eisrecord. It
                    // is true only when tranok is exactly "1"; a missing tranok reads as "0" and
                    // gives false.
                    var data = document.Descendants("transinfo")
                                       .Select(d => new AddModelToSerialNumberResponse()
                                       {
                                          Success = ReadXmlString(d, "tranok", "0").ToUpper() == "1",
                                       }).FirstOrDefault();

                    // The message is read separately, from the first eisrecord; a missing
                    // resultmsg reads as an empty string.
                    var message = document.Descendants("eisrecord")
                                       .Select(d => ReadXmlString(d, "resultmsg", string.Empty))
                                       .FirstOrDefault();

                    // Message is set only when the service text is non-empty, so a reply with
                    // transinfo but no text leaves Message null beside the Success flag.
                    if(data != null && !string.IsNullOrEmpty(message))
                    {
                        data.Message = message;
                    }

                    // A reply with no transinfo element counts as a failure even when an eisrecord
                    // carried a message, because there is no response object to attach that
                    // message to.
                    if (data == null)
                    {
                        task.SetResult(new AddModelToSerialNumberResponse { Success = false, Message = "Error Performing the Transaction.  Please try again later or contact technical support." });
                    }
                    else
                    {
                        task.SetResult(data);
                    }


                }
                else
                {
                    // An "Error" reply is replaced by the fixed text here, so the service's own
                    // wording is not passed on, unlike in Release.
                    task.SetResult(new AddModelToSerialNumberResponse() { Success = false, Message = "Error Performing the Transaction.  Please try again later or contact technical support." });
                }

            };

            // The header holds trantype TCI with tositeid and referencenum and has no options
            // element. The five address arguments become five sibling record elements under
            // addresses, in order addr1 to addr5. A null argument gives an empty record element,
            // so each line keeps its position.
            var xml = new XDocument(
                          new XElement("transaction",
                              new XElement("header",
                                  new XElement("trantype", "TCI"),
                                  new XElement("tositeid", cToSiteId),
                                  new XElement("referencenum", refNumber)
                              ),
                              new XElement("details",
                                   new XElement("record",
                                      new XElement("serial", serialNumber),
                                      new XElement("model", modelNumber),
                                      new XElement("addresses",
                                          new XElement("record", addr1),
                                          new XElement("record", addr2),
                                          new XElement("record", addr3),
                                          new XElement("record", addr4),
                                          new XElement("record", addr5))
                                  ))));

            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;
        }

        /// <summary>
        /// Removes one serial, tcd_c_serial, from the current transaction tch_c_tranum at cSiteId
        /// (option TransactionCurrentDetail_Delete). The response is built as in Release: the first
        /// eisrecord's result must be "OK", and empty or "Error" replies give Success false.
        /// </summary>
        public Task<UpdateTransactionResponse> DeleteSerialNumber(string tch_c_tranum, string cSiteId, string tcd_c_serial)
        {
            var task = new TaskCompletionSource<UpdateTransactionResponse>();
            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    var data = document.Descendants("eisrecord")
                                       .Select(d => new UpdateTransactionResponse()
                                       {
                                           Success = ReadXmlString(d, "result", "fail").ToUpper() == "OK",
                                           Message = ReadXmlString(d, "resultmsg", "fail")
                                       }).FirstOrDefault();

                    if (data == null)
                    {
                        task.SetResult(new UpdateTransactionResponse { Success = false, Message = "Error Releasing Transaction.  Please try again later or contact technical support." });
                    }
                    else
                    {
                        task.SetResult(data);
                    }


                }
                else
                {
                    task.SetResult(new UpdateTransactionResponse() { Success = false, Message = args.Result });
                }

            };

            // Unlike Release and Delete, this request has both a header (trannum and fromsiteid)
            // and a details record naming the serial to remove.
            var xml = new XDocument(
                          new XElement("transaction",
                              new XElement("header",
                                  new XElement("trantype", "SIV"),
                                  new XElement("options", "TransactionCurrentDetail_Delete"),
                                  new XElement("trannum", tch_c_tranum),
                                  new XElement("fromsiteid", cSiteId)
                              ),
                              new XElement("details",
                                   new XElement("record",
                                      new XElement("serial", tcd_c_serial),
                                      new XElement("detailype", "S"))
                                  )));

            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;
        }

        /// <summary>
        /// Lists the serial detail lines of the current transaction tch_c_tranum (option
        /// TransactionCurrentDetail_GetList), one SerialSummary per eisrecord. An "Error" reply
        /// faults the task through CreateException.
        /// </summary>
        public Task<List<SerialSummary>> GetSerialNumbers(string tch_c_tranum)
        {
            var task = new TaskCompletionSource<List<SerialSummary>>();

            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    // Element names use the server's capitalised TCD_ forms even though the
                    // properties are lower case. A missing TCD_u_row_id becomes Guid.Empty through
                    // its string form. The modification date goes through DateTime.Parse, which
                    // uses the current culture. nAddToAlertCounter defaults to "0" before
                    // Int32.Parse, so a record without it counts as 0.
                    var records = document.Descendants("eisrecord")
                                       .Select(d => new SerialSummary
                                       {
                                           tcd_u_row_id = new Guid(ReadXmlString(d, "TCD_u_row_id", Guid.Empty.ToString())),
                                           tcd_d_last_mod_date = DateTime.Parse(ReadXmlString(d, "TCD_d_last_mod_date")),
                                           tcd_c_serial = ReadXmlString(d, "TCD_c_Serial"),
                                           tcd_c_exceptioncode = ReadXmlString(d, "TCD_c_ExceptionCode"),
                                           tcd_c_exceptionmsg = ReadXmlString(d, "TCD_c_ExceptionMsg"),
                                           iim_c_description = ReadXmlString(d, "iim_c_description"),
                                           cException = ReadXmlString(d, "cException"),
                                           cBillingEntityHeadend = ReadXmlString(d, "cBillingEntityHeadend"),
                                           cAlert = ReadXmlString(d, "cAlert"),
                                           cRowColor = ReadXmlString(d, "cRowColor"),
                                           nAddToAlertCounter = Int32.Parse(ReadXmlString(d, "nAddToAlertCounter", "0"))

                                       })
                                       .ToList();
                            
                    task.SetResult(records);
                }
                else
                {
                    task.SetException(this.CreateException(args.Result));
                }

             };

            // The transaction number in the header is the only input; no details element.
            var xml = new XDocument(
                new XElement("transaction",
                    new XElement("header",
                        new XElement("trantype", "SIV"),
                        new XElement("options", "TransactionCurrentDetail_GetList"),
                        new XElement("trannum", tch_c_tranum))));
            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;
        }

        /// <summary>
        /// Lists open transaction headers for a user at a site, with cType choosing the list:
        /// "Hold" gives option TransactionCurrentHeaderBySiteAndUser_Hold. Unlike the other calls,
        /// device id and activation id come from the arguments, not AppContext.Current. The request
        /// is built by CreateXMLRequest with the user name as miscdata.
        /// </summary>
        public Task<List<OpenTransaction>> GetTransactions(string cUsername, string cSiteId, string cDeviceId, Guid uActId, string cType)
        {
            var task = new TaskCompletionSource<List<OpenTransaction>>();

            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    // nTotalSerials goes through ReadXmlValue, which returns the element's string
                    // when present and the boxed int 0 when absent. Convert.ToInt32 accepts both:
                    // "12" gives 12 and a missing element gives 0. A missing
                    // TCH_u_ctm_u_row_id_ISM_Status becomes Guid.Empty.
                    var records = document.Descendants("eisrecord")
                                       .Select(d => new OpenTransaction
                                        {
                                            TCH_c_TranNum = ReadXmlString(d, "TCH_c_TranNum"),
                                            TCH_d_create_date = d.ReadValue<DateTime>("TCH_d_create_date", new DateTime()),
                                            TCH_c_ProcessStatus = ReadXmlString(d, "TCH_c_ProcessStatus"),
                                            TCH_c_TranType = ReadXmlString(d, "TCH_c_TranType"),
                                            TCH_u_ctm_u_row_id_ISM_Status = new Guid(ReadXmlString(d, "TCH_u_ctm_u_row_id_ISM_Status", Guid.Empty.ToString())),
                                            TCH_c_last_mod_user = ReadXmlString(d, "TCH_c_last_mod_user"),
                                            TCH_c_ReferenceNum = ReadXmlString(d, "TCH_c_ReferenceNum"),
                                            cStatus = ReadXmlString(d, "cStatus"),
                                            cSiteFrom = ReadXmlString(d, "cSiteFrom"),
                                            cSiteTo = ReadXmlString(d, "cSiteTo"),
                                            nTotalSerials = Convert.ToInt32(ReadXmlValue(d, "nTotalSerials", 0)),
                                            result = ReadXmlString(d, "result"),
                                            resultmsg = ReadXmlString(d, "resultmsg")
                                        })
                                        .ToList();

                    // A request-level problem can arrive inside a normal reply as text in the
                    // first record's resultmsg. When that text is non-empty, the whole call faults
                    // with it, passed through CreateException's '|' split, and the other records
                    // are dropped. An empty list completes normally.
                    if(records.Any() && !string.IsNullOrEmpty(records.First().resultmsg))
                    {
                        task.SetException(this.CreateException(records.First().resultmsg));
                    }
                    else
                    {
                        task.SetResult(records);
                    }
                    
                }
                else
                {
                    task.SetException(this.CreateException(args.Result));
                }

            };

            // cSiteId becomes fromsiteid. The string is passed as it comes, because
            // CreateXMLRequest already serialises the document.
            var xml = this.CreateXMLRequest("siv", "TransactionCurrentHeaderBySiteAndUser_" + cType, cUsername, cSiteId);
            client.TransactionAsync(cDeviceId, uActId.ToString(), xml);

            return task.Task;
        }

        /// <summary>
        /// Hold list for the signed-in user at the current site. The three wrappers differ only in
        /// the cType suffix and take every other argument from AppContext.Current.
        /// </summary>
        public Task<List<OpenTransaction>> GetOpenTransactionsOnHold()
        {
            var ctx = AppContext.Current;
            // Reads ctx.User.UserName, so the context must have a user set before any of these
            // wrappers is called.
            return this.GetTransactions(ctx.User.UserName, ctx.SiteId, ctx.DeviceId.ToString(), ctx.ActivationGuid, "Hold");
        }

        /// <summary>
        /// Same as the Hold wrapper, with suffix "Exceptions".
        /// </summary>
        public Task<List<OpenTransaction>> GetOpenTransactionsHavingExceptions()
        {
            var ctx = AppContext.Current;
            return this.GetTransactions(ctx.User.UserName, ctx.SiteId, ctx.DeviceId.ToString(), ctx.ActivationGuid, "Exceptions");
        }

        /// <summary>
        /// Same as the Hold wrapper, with suffix "InProcess".
        /// </summary>
        public Task<List<OpenTransaction>> GetOpenTransactionsInProcess()
        {
            var ctx = AppContext.Current;
            return this.GetTransactions(ctx.User.UserName, ctx.SiteId, ctx.DeviceId.ToString(), ctx.ActivationGuid, "InProcess");
        }

        /// <summary>
        /// Fetches the per-serial exception details of transactionNumber (option ExceptionDetail).
        /// Each eisrecord's serial, result, resultmsg and detailtype are returned as text, "" where
        /// absent. An "Error" reply faults the task.
        /// </summary>
        public Task<List<ExceptionDetail>> GetExceptionDetails(string transactionNumber, string transactionType)
        {
            var task = new TaskCompletionSource<List<ExceptionDetail>>();

            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                if (!args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    var records = document.Descendants("eisrecord")
                                       .Select(d => new ExceptionDetail
                                       {
                                           serial = this.ReadXmlString(d, "serial"),
                                           resultmsg = this.ReadXmlString(d, "resultmsg"),
                                           result = this.ReadXmlString(d, "result"),
                                           detailtype = this.ReadXmlString(d, "detailtype")
                                       })
                                       .ToList();

                    task.SetResult(records);
                }
                else
                {
                    task.SetException(this.CreateException(args.Result));
                }

            };

            // The transaction number travels inside a details record with detailtype "S", not in
            // the header as in Release or GetSerialNumbers.
            var xml = new XDocument(
                new XElement("transaction",
                    new XElement("header",
                        new XElement("trantype", "siv"),
                        new XElement("options", "ExceptionDetail")),
                    new XElement("details",
                        new XElement("record",
                            new XElement("trannum", transactionNumber),
                            new XElement("detailtype", "S")))));
            var ctx = AppContext.Current;
            client.TransactionAsync(ctx.DeviceId.ToString(), ctx.ActivationGuid.ToString(), xml.ToString());

            return task.Task;
        }

        /// <summary>
        /// Checks one detail line's serial against the status and sites given by hdr, cToStatus,
        /// cFromSiteId and cToSiteId, and returns the reply's first EISRecord. It also updates the
        /// dtl object passed in with the service's serial, row colour, result code and alert text.
        /// The task never faults, and an "Error" reply or a reply with no record leaves dtl
        /// unmodified.
        /// </summary>
        public Task<EISRecord> ValidateSN(TransactionTempHeader hdr, TransactionTempDetail dtl, string cToStatus, string cFromSiteId, string cToSiteId, Boolean ignoreWatchlist)
        {
            var task = new TaskCompletionSource<EISRecord>();
            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                // Any exception thrown while parsing or mapping becomes a null result, so the
                // caller's task still completes.
                try
                {
                    if (!args.Result.StartsWith("Error"))
                    {
                        // The detail line comes back through UserState. dtl is the fourth argument
                        // of TransactionAsync below, so d is that same object and the caller sees
                        // the changes made to it.
                        var d = args.UserState as TransactionTempDetail;
                        XDocument document = XDocument.Parse(args.Result);
                        // Alert is given the default "" so the Trim below has text to work on.
                        // ResultCode is given the default "Failed" for replies without
                        // cResultCode.
                        var records = document.Descendants("eisrecord")
                                        .Select(x => new EISRecord()
                                        {
                                            SerialNumber = x.ReadValue<string>("ism_c_serial", null),
                                            Alert = x.ReadValue<string>("cAlert", ""),
                                            RowColor = x.ReadValue<string>("cRowColor", null),
                                            ShowPopup = x.ReadValue<bool>("bDisplayAlert", false),
                                            ResultCode = x.ReadValue<string>("cResultCode", "Failed"),
                                            CurrentSiteId = x.ReadValue<string>("cResutlCurrentSiteID", null)
                                        }).ToList();

                        var result = records.FirstOrDefault();

                        if (result != null)
                        {
                            // The service's form of the serial replaces the caller's only when
                            // non-empty, so an absent ism_c_serial keeps the original value.
                            if (!string.IsNullOrEmpty(result.SerialNumber))
                            {
                                d.ttd_c_serial = result.SerialNumber;
                            }
                            // Row colour and result code are copied even when null, and the
                            // trimmed alert becomes the line's exception message.
                            d.cRowColor = result.RowColor;
                            d.cErrorMessage = result.ResultCode;
                            d.ttd_c_exceptionmsg = result.Alert.Trim();

                            task.SetResult(result);
                        }
                        else
                        {
                            // A well-formed reply without any eisrecord also completes with null,
                            // which the caller cannot tell apart from an "Error" reply.
                            task.SetResult(null);
                        }

                    }
                    else
                    {
                        task.SetResult(null);
                    }
                }
                catch (Exception)
                {
                    task.SetResult(null);
                }

            };

            // ignoreWatchlist is sent as "SuppressWatchlist" in referencenum, and as an empty
            // referencenum otherwise. miscdata carries the header's transaction type, and the
            // detail line supplies detailtype and serial.
            var xml = new XDocument(
                new XElement("transaction",
                    new XElement("header",
                        new XElement("trantype", "SIV"),
                        new XElement("options", "SerialUpdateCheckOnlyNoUpdate"),
                        new XElement("miscdata", hdr.tth_c_trantype),
                        new XElement("status", cToStatus),
                        new XElement("fromsiteid", cFromSiteId),
                        new XElement("tositeid", cToSiteId),
                        new XElement("referencenum",  ignoreWatchlist ? "SuppressWatchlist" : string.Empty)),
                    new XElement("details",
                        new XElement("record",
                            new XElement("detailtype", dtl.ttd_c_detailtype),
                            new XElement("serial", dtl.ttd_c_serial)))));

            var msg = xml.ToString();

            // This overload's fourth argument is the user state that the handler reads back as
            // args.UserState.
            client.TransactionAsync(ZenleLin.Core.Models.AppContext.Current.DeviceId.ToString(), ZenleLin.Core.Models.AppContext.Current.ActivationGuid.ToString(), msg, dtl);

            return task.Task;
        }

        /// <summary>
        /// Reads the hold, exception, in-process and print-queue counts for a user at a site
        /// (option TransactionCountsBySiteAndUser) from the first eisrecord. A null reply, an
        /// "Error" reply or a reply without records completes with null rather than faulting.
        /// </summary>
        public Task<EISTXCount> GetTXCounts(string sSiteId, string sUserId)
        {
            var task = new TaskCompletionSource<EISTXCount>();

            var client = this.CreateServiceClient();
            client.TransactionCompleted += (sndr, args) =>
            {
                // Result is tested for null before StartsWith, so a missing reply body yields null
                // and not an exception inside the handler.
                if (args.Result != null && !args.Result.StartsWith("Error"))
                {
                    XDocument document = XDocument.Parse(args.Result);
                    var res = document.Descendants("eisrecord")
                                       .Select(d => new EISTXCount
                                            {
                                                OnHoldCount = d.ReadValue<Int32>("nHoldCount", 0),
                                                ExceptionCount = d.ReadValue<Int32>("nExceptionCount", 0),
                                                InProcessCount = d.ReadValue<Int32>("nInProcessCount", 0),
                                                PrintQueueCount = d.ReadValue<Int32>("nPrintQueueCount", 0)
                                            }).FirstOrDefault();

                    task.SetResult(res);
                }
                else
                {
                    task.SetResult(null);
                }

            };

            // The user id travels in miscdata and the site in fromsiteid, the same field order
            // CreateXMLRequest produces, built inline here.
            var xml = new XDocument(
                          new XElement("transaction",
                              new XElement("header",
                                  new XElement("trantype", "SIV"),
                                  new XElement("options", "TransactionCountsBySiteAndUser"),
                                  new XElement("miscdata", sUserId),
                                  new XElement("fromsiteid", sSiteId)
                              )));
            var msg = xml.ToString();

            client.TransactionAsync(ZenleLin.Core.Models.AppContext.Current.DeviceId.ToString(), ZenleLin.Core.Models.AppContext.Current.ActivationGuid.ToString(), msg);

            return task.Task;
        }

        /// <summary>
        /// Response shape shared by Release, Delete and DeleteSerialNumber. Success is true only
        /// for an "OK" result, and Message holds the service text or a fallback.
        /// </summary>
        public class UpdateTransactionResponse
        {
            public Boolean Success { get; set; }
            public String Message { get; set; }
        }

        /// <summary>
        /// Per-list counts filled by GetTXCounts. Each count is 0 when its element is missing, per
        /// the defaults passed there.
        /// </summary>
        public class EISTXCount
        {
            public int OnHoldCount { get; set; }
            public int InProcessCount { get; set; }
            public int ExceptionCount { get; set; }
            public int PrintQueueCount { get; set; }
        }

        #region Helpers

        /// <summary>
        /// Builds a new TransactionsClient aimed at EIS30/Transactions.svc under the app's base
        /// URI. The binding follows the base URI's scheme: https selects the HTTPS binding and any
        /// other scheme the plain HTTP one, so binding and address agree on transport.
        /// </summary>
        protected TransactionsClient CreateServiceClient()
        {
            var client = new TransactionsClient(ZenleLin.Core.Models.AppContext.Current.BaseWebURI.Scheme == Uri.UriSchemeHttps ? TransactionsClient.EndpointConfiguration.BasicHttpsBinding_ITransactions : TransactionsClient.EndpointConfiguration.BasicHttpBinding_ITransactions);
            var address = ZenleLin.Core.Models.AppContext.Current.BaseWebURI.ToString();
            // Joins base and path with exactly one slash. A base ending in "/api" gets
            // "/EIS30/Transactions.svc", and a base ending in "/" gets "EIS30/Transactions.svc".
            // Uri.ToString on a base with no path already ends in "/".
            address = address + (address.EndsWith("/") ? string.Empty : "/") + "EIS30/Transactions.svc";
            // Assigning Endpoint.Address replaces the address of the chosen endpoint configuration
            // and keeps its binding.
            client.Endpoint.Address = new EndpointAddress(address);
            return client;
        }

        /// <summary>
        /// Returns the text of the first child named fieldName, or defaultValue when element is
        /// null or has no such child. A child that exists but is empty yields "", not the default,
        /// so &lt;tranok/&gt; reads as "" rather than "0". The object return type lets callers pass
        /// non-string defaults, as GetTransactions does with 0.
        /// </summary>
        protected object ReadXmlValue(XElement element, string fieldName, Object defaultValue)
        {
            object ret = defaultValue;
            if (element != null && element.Element(fieldName) != null)
            {
                ret = element.Element(fieldName).Value;
            }

            return ret;
        }

        /// <summary>
        /// The cast holds because the value is either Element.Value, a string, or the string
        /// default. A missing child reads as "" unless the caller gives another default.
        /// </summary>
        protected string ReadXmlString(XElement element, string fieldName, string defaultValue = "")
        {
            return (string)this.ReadXmlValue(element, fieldName, defaultValue);
        }

        /// <summary>
        /// Turns a service error text into an Exception whose message is the second '|' separated
        /// part when there is one. "Error|Serial not found" gives "Serial not found", and
        /// "Error|A|B" gives "A". Text without '|' is used whole, and null gives "Unknown Error".
        /// </summary>
        protected Exception CreateException(string message)
        {
            if (message != null)
            {
                var tokens = message.Split('|');
                message = tokens.Length > 1 ? tokens[1] : message;

                return new Exception(message);
            }

            return new Exception("Unknown Error");
        }

        /// <summary>
        /// Serialises a header-only transaction request with fields in the order trantype, options,
        /// miscdata, fromsiteid. A null argument produces an empty element; the element is still
        /// written.
        /// </summary>
        protected string CreateXMLRequest(string tranType, string options, string miscdata, string fromsiteid)
        {
            var xml = new XDocument(
                new XElement("transaction",
                    new XElement("header",
                        new XElement("trantype", tranType),
                        new XElement("options", options),
                        new XElement("miscdata", miscdata),
                        new XElement("fromsiteid", fromsiteid))));

            return xml.ToString();
        }
        #endregion

    }
}
