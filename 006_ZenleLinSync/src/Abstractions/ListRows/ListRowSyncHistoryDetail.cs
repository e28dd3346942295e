/*
 * Shows one sync history detail step as three stacked text lines: description, notes, then
 * duration. LoadView builds the labels and the DataContext setter fills them, so LoadView must run
 * first.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.Forms.ListRows
{
    public class ListRowSyncHistoryDetail : QuaralinListRow<SyncHistoryDetail>, IQuaralinListRow<SyncHistoryDetail>
    {
        private IQuaralinLabel              _notes, _duration, _description;

        private SyncHistoryDetail         _detail;

        // Default Constructor
        public ListRowSyncHistoryDetail()
        {}

        public override void LoadView()
        {
            // Each label is 32 high and placed at 0, 32 and 64, so the lines touch without gaps.
            // Width is double.NaN rather than a fixed number, as in the log details label of the
            // handheld log row.
            _description = base.ControlFactory.CreateQuaralinLabelCaption();
            _description.Height = 32;
            _description.Top = 0;
            _description.Width = double.NaN;
            _description.Left = 14;
            _description.BindingProperty = "snd_c_description";

            _notes = base.ControlFactory.CreateQuaralinLabelCaption();
            _notes.Height = 32;
            _notes.Top = 32;
            _notes.Width = double.NaN;
            _notes.Left = 14;
            _notes.BindingProperty = "snd_c_notes";

            _duration = base.ControlFactory.CreateQuaralinLabelCaption();
            _duration.Height = 32;
            _duration.Top = 64;
            _duration.Width = double.NaN;
            _duration.Left = 14;
            _duration.BindingProperty = "cDuration";   

            AddChild(_notes);
            AddChild(_description);
            AddChild(_duration);
        }

        public SyncHistoryDetail DataContext
        {
            get { return _detail; }
            set
            {
                // A null value throws on the next line, after _detail has already been replaced.
                _detail = value;
                _description.Text = value.snd_c_description;
                _notes.Text = value.snd_c_notes;
                _duration.Text = value.cDuration;
            }
        }

        public override double RowHeight
        {
            get { return 92; }
        }
    }
}
