/*
 * Shows one sync history record as a list row, with status and date on the first line, duration
 * and row count below, and the nav image turned on. LoadView gives each label initial text, and
 * the DataContext setter replaces it in all four. LoadView must run before the setter, which
 * writes into those labels.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.Forms.ListRows
{
    public class ListRowSyncHistory : QuaralinListRow<SyncHistory>, IQuaralinListRow<SyncHistory>
    {
        private IQuaralinLabel            _status, 
                                        _dateStamp, 
                                        _duration, 
                                        _rows;
        
            private SyncHistory                   _syncHistory;

        // Default Constructor
        public ListRowSyncHistory()
        {}

        public override void LoadView()
        {
            _status = base.ControlFactory.CreateQuaralinLabelValue();
            _status.Height = 26;
            _status.Left = 5;
            _status.Text = "Success";
            _status.Top = 8;
            _status.Width = 90;

            _duration = base.ControlFactory.CreateQuaralinLabelCaption();
            _duration.Height = 26;
            _duration.Left = 5;
            _duration.Text = "Duration: 2.5 sec.";
            _duration.Top = 32;
            _duration.Width = 90;
            
            _dateStamp = base.ControlFactory.CreateQuaralinLabelValue();
            _dateStamp.Height = 26;
            _dateStamp.Left = 120;
            _dateStamp.Text = "8/26/2014 3:11:12 PM";
            _dateStamp.Top = 8;
            _dateStamp.Width = 200;

            _rows = base.ControlFactory.CreateQuaralinLabelCaption();
            _rows.Height = 24;
            _rows.Left = 227;
            _rows.Text = "Rows: 106606";
            _rows.Top = 40;
            _rows.Width = 200;

            // Bindings are assigned after layout. Each one names the SyncHistory member that the
            // setter copies into the same label.
            _status.BindingProperty = "snc_c_status";
            _duration.BindingProperty = "Duration";
            _rows.BindingProperty = "RowsProcessed";
            _dateStamp.BindingProperty = "ShortDateDisplay";

            AddChild(_status);
            AddChild(_duration);
            AddChild(_dateStamp);
            AddChild(_rows);

            ShowNavImage = true;
        }

        public SyncHistory DataContext
        {
            get { return _syncHistory; }
            set
            {
                _syncHistory = value;
                // A null value throws here. RowsProcessed and Duration are assigned straight to
                // Text, so the model already supplies them as display text.
                _rows.Text = _syncHistory.RowsProcessed;
                _dateStamp.Text = _syncHistory.ShortDateDisplay;
                _status.Text = _syncHistory.snc_c_status;
                _duration.Text = _syncHistory.Duration;
            }
        }

        public override double RowHeight
        {
            // 64 equals the bottom of the rows label (40 + 24), which is the lowest of the four.
            get { return 64; }
        }
    }
}
