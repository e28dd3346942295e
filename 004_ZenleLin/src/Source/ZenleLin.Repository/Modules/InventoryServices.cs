/*
 * Serves the inventory screens from the local SQLite connection, the device key-value store and
 * local files, and a remote EIS client. Each transaction header lives in three places: a
 * transactiontempheader row, a {guid}.trn binary file, and a trn_billing_{guid} key holding its
 * billing entity pair. UpdateInventoryHeaderAsync writes all three,
 * GetTransactionFromLocalFileAsync reads the file and key back, and DeleteLocalInventoryItem
 * clears them. Remote transaction queries pass straight through to a fresh EIS client per call.
 * Selection lists come either from code or from lookup tables, and SampleData fabricates random
 * headers without touching storage.
 */
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Models;
using ZenleLin.Models.Inventory;
using ZenleLin.Services.Inventory;
using SQLite.Net;
using SQLite.Net.Async;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin.Core.Models;
using Newtonsoft.Json;
using System.IO;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Repository.Modules
{
    public class InventoryServices
    {
        /// <summary>
        /// Static, so every instance draws from one sequence. The tick count is cast to int, which
        /// in the default unchecked context keeps only its low 32 bits as the seed.
        /// </summary>
        public static Random _generator = new Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// Stays null until SampleData is first read, which fills it once and keeps it for the life
        /// of the instance.
        /// </summary>
        private List<TransactionTempHeader> _sampleData;

        /// <summary>
        /// Three-letter transaction codes: the ones starting with T are inventory transactions and
        /// the ones starting with C are container operations. GetScanModesAsync compares against
        /// these to decide which scan targets to offer.
        /// </summary>
        public class TansactionTypes
        {
            public const string AddNew = "TRN";
            public const string Assign = "TIA";
            public const string Update = "TUP";
            public const string Issue = "TII";
            public const string Receive = "TRC";
            public const string Reconcile = "TCR";
            public const string Return = "TIR";
            public const string Ship = "TSU";
            public const string Test = "TST";
            public const string Pickup = "TIP";
            public const string Install = "TIN";

            public const string ContainerCreate = "CCR";
            public const string ContainerDelete = "CDE";
            public const string ContainerMove = "CMO";
            public const string ContainerAddSerial = "CAS";
            public const string ContainerDeleteSerial = "CDS";
        }

        /// <summary>
        /// Builds one random header for sample display. Detail count is 1 to 14 because the upper
        /// bound of Next is exclusive. The number is 225000 to 449999, and the create date is 300
        /// to 2999 minutes in the past. The reference number copies the transaction number, so both
        /// read the same.
        /// </summary>
        private TransactionTempHeader CreateTransactionType(string transactionType)
        {
            TransactionTempHeader header = new TransactionTempHeader { tth_u_row_id = Guid.NewGuid(), tth_i_detail_count = _generator.Next(1, 15), tth_c_trannumn = _generator.Next(225000, 450000).ToString(), tth_c_last_mod_user = "sampleuser", tth_d_create_date = DateTime.Now.AddMinutes(-_generator.Next(300, 3000)) };
            header.tth_c_referencenum = header.tth_c_trannumn;
            header.tth_c_trantype = transactionType;

            // Next(0, 10) returns 0 to 9, and only 0, 1 and 2 pass, so about three headers in ten
            // are marked "EX". The rest keep whatever default process status the model has.
            if (_generator.Next(0, 10) < 3)
                header.tth_c_processstatus = "EX";

            return header;
        }

        /// <summary>
        /// Appends 14 headers per call using word labels such as "Shipping" and "All New" rather
        /// than the TansactionTypes codes. It assumes _sampleData has already been created by
        /// SampleData.
        /// </summary>
        private void GetSampleData()
        {
            _sampleData.Add(CreateTransactionType("Shipping"));
            _sampleData.Add(CreateTransactionType("Assign"));
            _sampleData.Add(CreateTransactionType("Pallet"));
            _sampleData.Add(CreateTransactionType("Receive"));
            _sampleData.Add(CreateTransactionType("All New"));
            _sampleData.Add(CreateTransactionType("All New"));
            _sampleData.Add(CreateTransactionType("Receive"));
            _sampleData.Add(CreateTransactionType("Assign"));
            _sampleData.Add(CreateTransactionType("All New"));
            _sampleData.Add(CreateTransactionType("Pallet"));
            _sampleData.Add(CreateTransactionType("Issue"));
            _sampleData.Add(CreateTransactionType("Return"));
            _sampleData.Add(CreateTransactionType("Update"));
            _sampleData.Add(CreateTransactionType("All New"));
        }

        public InventoryServices()
        {
        }

        public List<TransactionTempHeader> SampleData
        {
            get
            {
                // The list is created before GetSampleData runs because that method only appends.
                // Five passes of 14 give 70 headers on first read.
                if (_sampleData == null)
                {
                    _sampleData = new List<TransactionTempHeader>();
                    for (int i = 0; i < 5; i++)
                    {
                        GetSampleData();
                    }
                }

                return _sampleData;
            }
        }

        /// <summary>
        /// The left outer join keeps masters that have no headends, with their beh_ columns null.
        /// Ordering by bem_c_id then beh_c_id groups each master's headends together.
        /// </summary>
        public async Task<ObservableCollection<BillingEnitySummary>> GetBillingEntitySummariesAsync()
        {
            var list = await Db.Connection.QueryAsync<BillingEnitySummary>(
                    @"select bem_u_row_id, beh_u_row_id, bem_c_description, beh_c_description,
                                                                                 bem_c_id, beh_c_id
                                                                            from BillingEntityMaster 
                                                                            left outer join BillingEntityHeadends on beh_u_bem_u_row_id = bem_u_row_id
                                                                            order by bem_c_id, beh_c_id");

            return list.ToObservableCollection();
        }

        /// <summary>
        /// Because the where clause tests beh_u_row_id, rows from masters without a headend (null
        /// beh columns) cannot match. Returns null when the pair is not found, which
        /// GetTransactionFromLocalFileAsync then stores as the billing summary.
        /// </summary>
        public async Task<BillingEnitySummary> GetBillingEntitySummaryAsync(Guid bem_u_row_id, Guid beh_u_row_id)
        {
            var list = await Db.Connection.QueryAsync<BillingEnitySummary>(
                    @"select bem_u_row_id, beh_u_row_id, bem_c_description, beh_c_description,
                                                                                 bem_c_id, beh_c_id
                                                                            from BillingEntityMaster 
                                                                            left outer join BillingEntityHeadends on beh_u_bem_u_row_id = bem_u_row_id
                                                                            where bem_u_row_id = ? and beh_u_row_id = ?
                                                                            order by beh_c_description",
                    bem_u_row_id, beh_u_row_id);

            return list.FirstOrDefault();
        }

        public async Task<ObservableCollection<InventoryItemMaster>> GetInventoryItems(string filterText)
        {
            // A null or empty filter returns every item. Otherwise the text is wrapped as %text%
            // for a contains match, so any % or _ typed by the user also act as LIKE wildcards.
            if (string.IsNullOrEmpty(filterText))
            {
                return (await Db.Connection.QueryAsync<InventoryItemMaster>("select * from InventoryItemMaster order by iim_c_description ")).ToObservableCollection();
            }
            else
            {
                return (await Db.Connection.QueryAsync<InventoryItemMaster>("select * from InventoryItemMaster where iim_c_description like ? order by iim_c_description ", string.Format("%{0}%", filterText) )).ToObservableCollection();
            }
        }

        public async Task<TransactionTempHeader> GetInventoryHeader(Guid tth_u_row_id)
        {
            // The Guid is passed through ToDBFormat, the same form DeleteLocalInventoryItem uses
            // for this column. Gives null when no row matches.
            var list = await Db.Connection.QueryAsync<TransactionTempHeader>("Select * from transactiontempheader where tth_u_row_id = ?", tth_u_row_id.ToDBFormat());
            return list.FirstOrDefault();
        }

        public async Task<WatchListMaster> GetWatchlistMasterAsync(string barcode)
        {
            // Looks up by source value only, with no source type filter. If several rows share a
            // value, the first returned wins.
            var list = await Db.Connection.QueryAsync<WatchListMaster>("select * FROM WatchListMaster WHERE  wlm_c_sourcevalue = ?", barcode);
            return list.FirstOrDefault();
        }

        public async Task<int> GetWatchListCountAsync()
        {
             return await Db.Connection.ExecuteScalarAsync<int>("select count(*) FROM WatchListMaster");
        }

        public async Task<WatchListReason> GetWatchlistReasonAsync(string reasonCode)
        {
            var list = await Db.Connection.QueryAsync<WatchListReason>("select * FROM WatchListReason WHERE  wlr_c_id = ?", reasonCode);
            return list.FirstOrDefault();
        }

        /// <summary>
        /// The activity is first queued in the outbox and only then inserted locally. If the outbox
        /// call throws, no local row is written.
        /// </summary>
        public async Task AddWatchlistActivityAsync(WatchListActivity activity)
        {
            await Repo.Outbox.AddForInsert(0, activity, true);

            await Db.Connection.InsertAsync(activity);
        }

        public async Task InsertInventoryHeaderAsync(TransactionTempHeader header)
        {
            await Db.Connection.InsertAsync(header);
        }

        /// <summary>
        /// Order matters here: the database row is updated first, then the .trn file is rewritten.
        /// The billing pair is stored last as "bem|beh", the exact format
        /// GetTransactionFromLocalFileAsync splits on '|'.
        /// </summary>
        public async Task UpdateInventoryHeaderAsync(TransactionTempHeader header)
        {
            await Db.Connection.UpdateAsync(header);

            // SaveTransactionToLocalFile reports write errors in a popup instead of throwing, so
            // the billing key below is still stored even when the file write failed.
            await SaveTransactionToLocalFile(header);

            // With no billing summary the key is left untouched, so a pair stored by an earlier
            // update still applies on the next read.
            if (header.BillingSummary != null)
            {
                await ZenleLin.Core.DeviceServices.Services.Storage.StoreKVPAsync(string.Format("trn_billing_{0}", header.tth_u_row_id), string.Format("{0}|{1}", header.BillingSummary.bem_u_row_id, header.BillingSummary.beh_u_row_id));
            }
        }

        public async Task<List<TransactionTempHeader>> GetLocalTransactions()
        {
            // 'L' is the same letter the "Save Locally" option carries in
            // GetTransactionSaveOptionsAsync; GetLocalTXCount counts the same set. Oldest
            // transactions come first.
            return await Db.Connection.QueryAsync<TransactionTempHeader>("select * from transactiontempheader where tth_c_processstatus = 'L' order by tth_d_create_date");
        }

        /// <summary>
        /// Each of these remote calls builds a new EISClient and returns its task without awaiting
        /// it, so any fault surfaces to the caller's await.
        /// </summary>
        public Task<List<OpenTransaction>> GetOpenTransactionsOnHold()
        {
            EISClient client = new EISClient();
            return client.GetOpenTransactionsOnHold();
        }

        public Task<List<OpenTransaction>> GetOpenTransactionsHavingExceptions()
        {
            EISClient client = new EISClient();
            return client.GetOpenTransactionsHavingExceptions();
        }

        public Task<List<OpenTransaction>> GetOpenTransactionsInProcess()
        {
            EISClient client = new EISClient();
            return client.GetOpenTransactionsInProcess();
        }

        public Task<List<ExceptionDetail>> GetExceptionDetails(string transNum, string transType)
        {
            EISClient client = new EISClient();
            return client.GetExceptionDetails(transNum, transType);
        }

        public Task<List<SerialSummary>> GetSerialNumberForTransactions(string transNum)
        {
            EISClient client = new EISClient();
            return client.GetSerialNumbers(transNum);
        }

        public Task<EISClient.UpdateTransactionResponse> ReleaseTransaction(string transNum)
        {
            EISClient client = new EISClient();
            return client.Release(transNum);
        }

        public Task<List<SerialData>> GetDetailsBySerial(string serialNumber)
        {
            EISClient client = new EISClient();
            return client.LookupSerialNumber(serialNumber);
        }

        /// <summary>
        /// The list is built on a thread-pool task and handed back through the completion source,
        /// so callers always receive it asynchronously. "Serial" is always first. For a Receive
        /// code with scanAddress false the result is Serial, Transaction #, Container, Pallet ID
        /// and Carton. With scanAddress true, Receive yields only Serial.
        /// </summary>
        public Task<List<SelectableOption>> GetScanModesAsync(string transactionType, bool scanAddress)
        {
            var t = new TaskCompletionSource<List<SelectableOption>>();

            Task.Run(() =>
            {
                List<SelectableOption> options = new List<SelectableOption>();

                options.Add(new SelectableOption { Display = "Serial", StrValue = "S" });

                // Only container delete and move offer Container when scanning an address.
                if(transactionType == TansactionTypes.ContainerDelete || transactionType == TansactionTypes.ContainerMove)
                    options.Add(new SelectableOption { Display = "Container", StrValue = "C" });

                if (!scanAddress)
                {
                    options.Add(new SelectableOption { Display = "Transaction #", StrValue = "T" });
                    options.Add(new SelectableOption { Display = "Container", StrValue = "C" });
                    options.Add(new SelectableOption { Display = "Pallet ID", StrValue = "P" });

                    // Carton ("R") is offered only for receive, ship and update codes, and only
                    // when not scanning an address.
                    if(transactionType == TansactionTypes.Receive || transactionType == TansactionTypes.Ship || transactionType == TansactionTypes.Update)
                        options.Add(new SelectableOption { Display = "Carton", StrValue = "R" });
                }

                t.SetResult(options);
            });

            return t.Task;
        }

        public async Task<DateTime?> GetInventoryLastRefreshed()
        {
            // Passes null as the fallback value, so the result is a nullable DateTime.
            return await ZenleLin.Core.DeviceServices.Services.Storage.GetKVPAsync("INVENTORY_REFRESHED", default(DateTime?));
        }

        /// <summary>
        /// Merges server rows into InventorySummary keyed by ism_i_history_id, one count query per
        /// item. An existing row with remove = 1 is deleted, and any other existing row is updated.
        /// A new row is inserted only when remove = 0, so a removal for a row never stored here is
        /// ignored. Items are processed one at a time with no enclosing transaction.
        /// </summary>
        public async Task RefreshLocalInventory(List<InventorySummary> summaryItems)
        {
            foreach (var item in summaryItems)
            {
                int exists = await Db.Connection.ExecuteScalarAsync<int>("select count(*) FROM InventorySummary WHERE  ism_i_history_id = ?", item.ism_i_history_id);

                if (exists > 0)
                {
                    if(item.remove == 1)
                        await Db.Connection.ExecuteAsync("DELETE FROM InventorySummary WHERE  ism_i_history_id = ?", item.ism_i_history_id);
                    else
                        await Db.Connection.UpdateAsync(item);
                }
                else
                {
                    if(item.remove == 0)
                        await Db.Connection.InsertAsync(item);
                }
            }
        }

        public async Task<List<InventorySummary>> GetSummaryItems()
        {
            return (await Db.Connection.QueryAsync<InventorySummary>("select * from InventorySummary")).ToList();
        }

        public async Task<int> GetLocalTXCount()
        {
            return await Db.Connection.ExecuteScalarAsync<int>("select count(*) from TransactionTempHeader where tth_c_processstatus = 'L'");
        }

        public async Task<List<SelectableOption>> GetFailureCodes()
        {
            // Column aliases Display and StrValue map the code table straight onto
            // SelectableOption properties.
            return await Db.Connection.QueryAsync<SelectableOption>(@"select ctm_c_description Display, ctm_c_id StrValue
                                                                         from CodeTableMaster 
                                                                         where ctm_c_group = 'InventoryFailureCodes'
                                                                          order by ctm_c_description");
        }

        public async Task<List<SelectableOption>> GetToStatusAsync(string tran_type_id)
        {
            // Fills GuidValue instead of StrValue, so callers read the chosen status as a row id.
            // Distinct removes repeated status names for the same row id, and the ordering ignores
            // letter case.
            return await Db.Connection.QueryAsync<SelectableOption>(@"select distinct to_status Display, ctm_u_row_id GuidValue
                                                                         from StatusByTranType
                                                                         where TPM_c_TranType = ?
                                                                         order by cOrderBy collate nocase", tran_type_id);
        }

        public async Task<List<SelectableOption>> GetTestTypesAsync()
        {
            // No order by clause, so rows arrive in whatever order SQLite returns them.
            return await Db.Connection.QueryAsync<SelectableOption>(@"select bdm_c_description Display, bdm_c_id StrValue
                                                                         from BillingDiagnosticMaster ");
        }

        /// <summary>
        /// The StrValue letters are the save choices. "L" matches the process status that
        /// GetLocalTransactions and GetLocalTXCount filter on. "H" (hold on server) is left out
        /// when forTechApp is true.
        /// </summary>
        public Task<List<SelectableOption>> GetTransactionSaveOptionsAsync(bool forTechApp)
        {
            var t = new TaskCompletionSource<List<SelectableOption>>();

            Task.Run(() =>
            {
                List<SelectableOption> options = new List<SelectableOption>();

                options.Add(new SelectableOption { Display = "Save Locally", StrValue = "L" });
                options.Add(new SelectableOption { Display = "Release on Server", StrValue = "R" });

                if (!forTechApp)
                {
                    options.Add(new SelectableOption { Display = "Hold on Server", StrValue = "H" });
                }

                t.SetResult(options);
            });

            return t.Task;
        }

        /// <summary>
        /// The file is named {guid}.trn and is recreated on every save. Any exception from Write is
        /// caught and shown as a popup message rather than rethrown. The writer's using block
        /// disposes before the stream's, so output is flushed before the stream closes.
        /// </summary>
        public async Task SaveTransactionToLocalFile(TransactionTempHeader transaction)
        {
            using (Stream stream = await ZenleLin.Core.DeviceServices.Services.Storage.CreateLocalFile(transaction.tth_u_row_id + ".trn"))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    try
                    {
                        transaction.Write(writer);
                    }
                    catch (Exception ex)
                    {
                        ZenleLin.Core.DeviceServices.Services.PopupDialog.ShowPopup(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the batch upload reader, this reads with the caller's protocolVersion and
        /// reattaches the billing summary. For version 0 files the billing key is never consulted.
        /// </summary>
        public async Task<TransactionTempHeader> GetTransactionFromLocalFileAsync(Guid tth_u_row_id, double protocolVersion)
        {
            using (Stream stream = await ZenleLin.Core.DeviceServices.Services.Storage.OpenLocalFile(tth_u_row_id + ".trn"))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    TransactionTempHeader header = new TransactionTempHeader();

                    // The header created just above is replaced here by the one Read returns.
                    header = TransactionTempHeader.Read(reader, protocolVersion);

                    if (protocolVersion > 0)
                    {
                        var billingString = await ZenleLin.Core.DeviceServices.Services.Storage.GetKVPAsync(string.Format("trn_billing_{0}", tth_u_row_id), string.Empty);

                        // An empty value, which DeleteLocalInventoryItem stores when it clears the
                        // key, skips the billing lookup.
                        if (!string.IsNullOrEmpty(billingString))
                        {
                            // The stored value is "bemGuid|behGuid" as written by
                            // UpdateInventoryHeaderAsync. The first part is the master id and the
                            // second the headend id. Each part must parse as a Guid or the Guid
                            // constructor throws.
                            string[] hops = billingString.Split('|');

                            Guid bem_u_row_id = new Guid(hops[0]);
                            Guid beh_u_row_id = new Guid(hops[1]);

                            header.BillingSummary = await GetBillingEntitySummaryAsync(bem_u_row_id, beh_u_row_id);
                        }
                    }

                    return header;
                }
            }
        }

        /// <summary>
        /// The locally saved transaction to send with the next sync (null when its file is gone).
        /// </summary>
        public async Task<TransactionTempHeader> GetTransactionHeaderForBatchUpload(Guid tth_u_row_id)
        {
            // This path reads with the current PROTOCOL_VERSION and does not reattach
            // BillingSummary, so the returned header carries only what the file itself holds.
            var fileName = tth_u_row_id + ".trn";
            if (!await ZenleLin.Core.DeviceServices.Services.Storage.FileExists(fileName))
            {
                return null;
            }

            using (var reader = new BinaryReader(await ZenleLin.Core.DeviceServices.Services.Storage.OpenLocalFile(fileName)))
            {
                return TransactionTempHeader.Read(reader, TransactionTempHeader.PROTOCOL_VERSION);
            }
        }

        /// <summary>
        /// Removes all three stores of a local transaction in order: the table row, the billing key
        /// (overwritten with an empty string rather than removed), and the .trn file.
        /// </summary>
        public async Task DeleteLocalInventoryItem(Guid tth_u_row_id)
        {
            await Db.Connection.ExecuteAsync("delete from transactiontempheader where tth_u_row_id = ?", tth_u_row_id.ToDBFormat());
            await ZenleLin.Core.DeviceServices.Services.Storage.StoreKVPAsync(string.Format("trn_billing_{0}", tth_u_row_id), string.Empty);

            await ZenleLin.Core.DeviceServices.Services.Storage.DeleteFile(tth_u_row_id + ".trn");
        }

        /// <summary>
        /// Lists serials belonging to the current AppContext sim_u_row_id. The left joins keep
        /// serials with no watchlist entry, item or status row, leaving those columns null. The
        /// watchlist join matches only source type 'S', and a serial listed more than once there
        /// appears once per match. dExpire is always null here.
        /// </summary>
        public async Task<ObservableCollection<InventorySummary>> GetInventorySummary()
        {
            string statement = string.Empty;

            statement = @"SELECT 
				 ism_u_row_id
				,ism_c_Serial 
				,NULL AS dExpire	
				,wlm_u_row_id
				,wlm_c_wlr_c_id as cWLColumn 
				,iim_c_description
				,ctm_c_description AS cStatus
				,ctm_c_id AS cStatusID
			FROM InventorySerialMaster 
			LEFT JOIN WatchListMaster  ON ism_c_Serial = wlm_c_SourceValue and wlm_c_SourceType = 'S' 
			LEFT JOIN InventoryItemMaster  ON ism_u_iim_u_row_id = iim_u_row_id
			LEFT JOIN CodeTableMaster  ON ctm_u_row_id = ism_u_ctm_u_row_id_ism_status
			WHERE ism_u_sim_u_row_id = ? ";

            return (await Db.Connection.QueryAsync<InventorySummary>(statement, AppContext.Current.sim_u_row_id.ToDBFormat())).ToObservableCollection();
        }

        /// <summary>
        /// Same projection as the list version, but selects a single serial by row id and returns
        /// null when none matches.
        /// </summary>
        public async Task<InventorySummary> GetInventorySummary(Guid? ism_u_row_id)
        {
            string statement = string.Empty;

            statement = @"SELECT 
				 ism_u_row_id
				,ism_c_Serial 
				,NULL AS dExpire	
				,wlm_u_row_id
				,wlm_c_wlr_c_id as cWLColumn 
				,iim_c_description
				,ctm_c_description AS cStatus
				,ctm_c_id AS cStatusID
			FROM InventorySerialMaster 
			LEFT JOIN WatchListMaster  ON ism_c_Serial = wlm_c_SourceValue and wlm_c_SourceType = 'S' 
			LEFT JOIN InventoryItemMaster  ON ism_u_iim_u_row_id = iim_u_row_id
			LEFT JOIN CodeTableMaster  ON ctm_u_row_id = ism_u_ctm_u_row_id_ISM_Status
			WHERE ism_u_row_id = ? ";

            return (await Db.Connection.QueryAsync<InventorySummary>(statement, ism_u_row_id)).FirstOrDefault();
        }

        public async Task<ObservableCollection<InventoryTypebyStatusSummary>> GetInventoryTypeByStatusSummary(string status = "")
        {
            // Counts serials per status and device type. The inner joins drop serials lacking an
            // item or status row, and the status join compares ids without regard to case.
            string statement = "select ctm_c_description DeviceStatus, ism_u_ctm_u_row_id_ism_status, iim_c_fcstname DeviceType, ctm_i_sort_order, count(ism_u_row_id) DeviceTypeWithCount\n" +
            "  from InventorySerialMaster \n" +
            "   join InventoryItemMaster on ism_u_iim_u_row_id = iim_u_row_id\n" +
            "   join CodeTableMaster on ctm_u_row_id = ism_u_ctm_u_row_id_ism_status collate nocase";

            // The status filter is appended to the inner join condition, so it removes
            // non-matching rows just as a where clause would. It also ignores case, so "in stock"
            // matches "In Stock".
            if (!string.IsNullOrEmpty(status))
            {
                statement += " and ctm_c_description = ? collate nocase  ";
            }

            // Groups include the status id and sort order so both can be returned, and rows are
            // ordered by the code table sort order first.
            statement += " group by ctm_c_description, iim_c_fcstname, ctm_i_sort_order, ism_u_ctm_u_row_id_ism_status\n" +
                          "order by ctm_i_sort_order, ctm_c_description";

            return (await Db.Connection.QueryAsync<InventoryTypebyStatusSummary>(statement, status)).ToObservableCollection();
        }

        public async Task<ObservableCollection<InventoryTypeSummary>> GetInventoryTypeSummary(string deviceType, Guid ism_u_ctm_u_row_id_ism_status)
        {
            // The device type filter sits in the join condition, while the status id is matched in
            // the where clause ignoring case. Serials without an item row are excluded.
            string statement = "select ism_u_row_id, iim_c_fcstname DeviceType, iim_c_model DeviceModel, ism_c_serial SerialNumber\n" +
            "  from InventorySerialMaster \n" +
            "   join InventoryItemMaster on ism_u_iim_u_row_id = iim_u_row_id and iim_c_fcstname = ?\n" +
            "   where ism_u_ctm_u_row_id_ism_status = ? collate nocase";

            return (await Db.Connection.QueryAsync<InventoryTypeSummary>(statement, deviceType, ism_u_ctm_u_row_id_ism_status)).ToObservableCollection();
        }

        public async Task<ObservableCollection<InventoryTypeSummary>> GetItemsByStatusString(string statusString)
        {
            ObservableCollection<InventoryTypeSummary> items = null;

            // Selects serials by status description, compared without regard to case. Serials with
            // no item or status row are dropped by the inner joins.
            string statement = "select ism_u_row_id, iim_c_fcstname DeviceType, iim_c_model DeviceModel, ism_c_serial SerialNumber\n" +
            "  from InventorySerialMaster \n" +
            "   join InventoryItemMaster on ism_u_iim_u_row_id = iim_u_row_id\n" +
            "   join CodeTableMaster on ctm_u_row_id = ism_u_ctm_u_row_id_ism_status collate nocase\n" +
            "   where ctm_c_description = ? collate nocase";

            items = (await Db.Connection.QueryAsync<InventoryTypeSummary>(statement, statusString)).ToObservableCollection();

            return items;
        }

        public async Task<ObservableCollection<InventoryTypeSummary>> GetAllInventoryItems(string filterString)
        {
            ObservableCollection<InventoryTypeSummary> items = null;

            // Inner joins limit results to serials that have both an item and a status row. The
            // status join only enforces that a status exists, since no status columns are
            // selected.
            string statement = "select ism_u_row_id, iim_c_fcstname DeviceType, iim_c_model DeviceModel, ism_c_serial SerialNumber\n" +
            "  from InventorySerialMaster \n" +
            "   join InventoryItemMaster on ism_u_iim_u_row_id = iim_u_row_id\n" +
            "   join CodeTableMaster on ctm_u_row_id = ism_u_ctm_u_row_id_ism_status collate nocase ";

            // A non-empty filter adds a contains match on the item description. The argument is
            // wrapped in % signs just as in GetInventoryItems.
            if (!string.IsNullOrEmpty(filterString))
            {
                statement += " where iim_c_description like ? ";
            }

            items = (await Db.Connection.QueryAsync<InventoryTypeSummary>(statement, string.Format("%{0}%", filterString))).ToObservableCollection();

            return items;
        }
    }
}
