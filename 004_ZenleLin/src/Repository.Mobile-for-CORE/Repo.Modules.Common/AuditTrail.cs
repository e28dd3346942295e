/*
 * Tracks audit sessions for work orders, rounds, inspections and round history masters, keyed by
 * the entity's row Guid in a static in-memory dictionary. Each session header and its timestamped
 * detail notes are saved through Repo.System. BeginAsync opens a session by saving the header and
 * storing it in the dictionary; AddNote, SetStatusAsync and FinishSessionAsync act only on row ids
 * still present there, and FinishSessionAsync removes the entry. Bulk methods pause open sessions,
 * mark them crashed, or log exceptions with direct SQL. UploadItem turns a stored session and its
 * details into a text report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenleLin.Core.Database;
using ZenleLin.Core.Utils;
using ZenleLin.Models.Common;
using System.Threading.Tasks;
using ZenleLin.Core;
using System.Collections.ObjectModel;

namespace ZenleLin.Repository.Modules
{
    public class AuditTrailService
    {
        public enum States
        {
            Active = 0,
            Paused = 1,
            Teminated = 2,
            LeftInProcess = 3,
            Completed = 4,
            Persisted = 5
        };

        public enum EntityTypes
        {
            WorkOrder = 0,
            Round = 1,
            Inspection = 2,
            RoundHistoryMaster = 3
        }

        /// <summary>
        /// Static, so it is shared by every AuditTrailService instance and holds at most one open
        /// session per entity row id.
        /// </summary>
        public static Dictionary<Guid, AuditTrail> _items = new Dictionary<Guid, AuditTrail>();

        /// <summary>
        /// Returns the stored header's aud_i_row_id for an open session, or -1 when no session is
        /// open for rowid.
        /// </summary>
        public int GetAuditTrailId(Guid rowid)
        {
            if (_items.ContainsKey(rowid))
                return _items[rowid].aud_i_row_id;
            return -1;
        }

        public async Task BeginAsync(EntityTypes entityType, Guid rowid, string description, string notes = "")
        {
            // When a session is already open for this row, a note is written to the old session
            // and the old entry is removed first. Without the removal, the Dictionary.Add below
            // would throw on the duplicate key.
            if (_items.Keys.Contains(rowid))
            {
                await AddNote(rowid, "Started New Session without completing last: " + notes);
                _items.Remove(rowid);
            }

            var item = new AuditTrail()
            {
                aud_c_type = entityType.ToString(),
                aud_c_description = description,
                aud_c_type_state = States.Active.ToString(),
                aud_u_obj_row_id = rowid.ToDBFormat(),
                aud_d_create_date = DateManager.NowDBFormat(),
                aud_c_notes = notes
            };

            // The header is saved before it is added to the dictionary, and AddNote runs after
            // both. AddNote finds the header in _items and links the detail through its
            // aud_i_row_id.
            var ok = await Repo.System.SaveLocalAuditTrailAsync(item);
            _items.Add(rowid, item);
            // The initial notes are stored both on the header and as the session's first detail
            // line.
            await AddNote(rowid, notes);
        }

        public async Task UploadItem(int aud_i_row_id)
        {
            var sb = new StringBuilder();

            var item = await Repo.System.GetAuditTrailItemAsync(aud_i_row_id);

            // Each line gets an explicit "\r\n" plus AppendLine's own newline, so entries end up
            // separated by blank lines.
            sb.AppendLine("Created    :" + item.aud_d_create_date + "\r\n");
            sb.AppendLine("Updated    :" + (String.IsNullOrEmpty(item.aud_d_updated_date) ? "?" : item.aud_d_updated_date) + "\r\n");
            sb.AppendLine("RecordType : " + item.aud_c_type + "\r\n");
            sb.AppendLine("RowId      : " + item.aud_u_obj_row_id + "\r\n");
            sb.AppendLine(item.aud_c_description + "\r\n");
            sb.AppendLine(item.aud_c_notes + "\r\n\r\n");

            ObservableCollection<AuditTrailDetail> lst = await Repo.System.GetAuditTrailDetailAsync(aud_i_row_id);

            int ct = 1;
            foreach (var r in lst)
                sb.AppendLine(string.Format("{0}. {1} - {2}\r\n", ct++, r.atd_d_date_stamp, r.atd_c_notes));

            // The finished report is stored through AddExceptionAsync under the title "Audit
            // Trail".
            await Repo.System.AddExceptionAsync("Audit Trail", sb.ToString());
        }

        public async Task AddNote(Guid rowid, string note, IDBAsyncConnection cn = null)
        {
            if (cn == null)
                cn = Db.Connection;

            AuditTrail audit;
            lock (_items)
            {
                // If no session is open for rowid, the method returns without writing anything.
                if (!_items.ContainsKey(rowid))
                    return;
                audit = _items[rowid];
            }

            var item = new AuditTrailDetail();
            item.atd_d_date_stamp = DateManager.NowDBFormat();
            item.atd_i_aud_i_row_id = audit.aud_i_row_id;
            item.atd_c_notes = note;

            var ok = await Repo.System.SaveLocalAuditTrailDetailAsync(item);
        }

        public async Task SetStatusAsync(Guid rowid, States state, string notes = "")
        {
            AuditTrail item;
            lock (_items)
            {
                if (!_items.ContainsKey(rowid))
                    return;
                item = _items[rowid];
            }

            // Non-empty notes are recorded as a detail line and also replace the header notes.
            // Empty notes leave the header notes unchanged.
            if (!String.IsNullOrEmpty(notes))
                await AddNote(rowid, notes);


            item.aud_c_type_state = state.ToString();
            if (!String.IsNullOrEmpty(notes))
                item.aud_c_notes = notes;
            item.aud_d_updated_date = DateManager.NowDBFormat();

            var ok = await Repo.System.SaveLocalAuditTrailAsync(item);
        }

        public async Task FinishSessionAsync(Guid rowid, bool taskCompleted, string notes = "", IDBAsyncConnection cn = null)
        {
            if (cn == null)
                cn = Db.Connection;

            AuditTrail item;
            lock (_items)
            {
                if (!_items.ContainsKey(rowid))
                    return;
                item = _items[rowid];
            }

            // Both notes must be written before the entry is removed, because AddNote returns
            // early once the row id is no longer in _items.
            if (!String.IsNullOrEmpty(notes))
                await AddNote(rowid, notes);

            await AddNote(rowid, "End Session " + (taskCompleted ? "Completed" : "In Process"));

            lock (_items)
            {
                _items.Remove(rowid);
            }

            // The state is written as literal text here rather than taken from States.
            if (taskCompleted)
                item.aud_c_type_state = "Completed";
            else
                item.aud_c_type_state = "Left in Process";

            item.aud_d_updated_date = DateManager.NowDBFormat();
            
            // Unlike SetStatusAsync, this overwrites the header notes even when notes is empty.
            item.aud_c_notes = notes;
            var ok = await Repo.System.SaveLocalAuditTrailAsync(item);
        }

        public async Task MarkAsRestored()
        {
            // Sets every open session to Paused without adding a note. The sessions stay in the
            // dictionary.
            foreach (var pair in _items)
            {                 
                await SetStatusAsync(pair.Key, States.Paused);
            }            
        }

        public async Task MarkAllInBackground()
        {
            foreach (var pair in _items)
            {
                // Same as MarkAsRestored, but each session also gets a "Background App" detail
                // note.
                await SetStatusAsync(pair.Key, States.Paused, "Background App");
            }
        }

        public void MarkAllAsCrashed(IDBAsyncConnection cn, Exception ex)
        {
            // For each open session, inserts the exception message and stack trace as a detail
            // row, then updates the header's state and notes, using SQL on the given connection.
            // The sessions remain in _items.
            foreach (var pair in _items)
            {
                //Add Exception Detail 
                string s = "insert into AuditTrailDetail (atd_i_aud_i_row_id, atd_d_date_stamp, atd_c_notes) values (?, ?, ?)";

                cn.ExecuteAsync(s, pair.Value.aud_i_row_id, DateManager.NowDBFormat(), ex.Message + "\r\n" + ex.StackTrace);

                //Update Audit Trail record
                s = "update AuditTrail set aud_c_type_state = 'Termined', aud_d_updated_date = ?, " +
                        "aud_c_notes = 'Abnormal Termination' where aud_i_row_id = ?";

                cn.ExecuteAsync(s, DateManager.NowDBFormat(), pair.Value.aud_i_row_id);


            }
        }

        public async Task Clear()
        {
            // Detail rows are deleted before their parent headers.
            await Db.Connection.ExecuteAsync("delete from AuditTrailDetail");
            await Db.Connection.ExecuteAsync("delete from AuditTrail");
        }



        public void AddException(IDBAsyncConnection cn, Exception ex)
        {
            
                // Inserts a standalone header with a fixed description and type. It is linked to
                // no session and no dictionary entry.
                string s = "insert into AuditTrail (aud_c_description, aud_c_type, aud_d_create_date, aud_c_notes) " +
                    " values('UNHANDLED EXCEPTION','MAIN', ?, ?)";

                cn.ExecuteAsync(s, DateManager.NowDBFormat(), ex.Message + "\r\n" + ex.StackTrace);
            
        }
    }
}
