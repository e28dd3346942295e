/*
 * Shows one outbox entry as a list row, with the description on top, status and a retry caption
 * and count beneath, and the date stamp at the bottom. LoadView must run before DataContext is
 * set, because the setter writes into the labels that LoadView creates.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.Forms.ListRows
{
    public class ListRowOutbox : QuaralinListRow<Outbox>, IQuaralinListRow<Outbox>
    {
        private IQuaralinLabel            _status, 
                                        _dateStamp, 
                                        _retryCaption, 
                                        _retryCount,
                                        _description;

        private Outbox                   _outbox;

        // Default Constructor
        public ListRowOutbox()
        {}

        public override void LoadView()
        {
            _description = base.ControlFactory.CreateQuaralinLabelValue();
            _description.Height = 28;
            _description.Left = 5;
            _description.BindingProperty = "out_c_description";
            _description.Top = 5;
            _description.Width = 200;
 
            // Fixed caption with no binding, which the DataContext setter never touches, so it
            // keeps the text set here.
            _retryCaption = base.ControlFactory.CreateQuaralinLabelValue();
            _retryCaption.Height = 26;
            _retryCaption.Left = 160;
            _retryCaption.Text = "Retries";
            _retryCaption.Top = 32;
            _retryCaption.Width = 60;

            // The count starts at left 220, exactly where the caption ends (160 + 60), so the
            // caption and number sit edge to edge.
            _retryCount = base.ControlFactory.CreateQuaralinLabelValue();
            _retryCount.Height = 26;
            _retryCount.Left = 220;
            _retryCount.BindingProperty = "out_i_retry_count";
            _retryCount.Top = 32;
            _retryCount.Width = 64;

            _status = base.ControlFactory.CreateQuaralinLabelValue();
            _status.Height = 26;
            _status.Left = 5;
            _status.BindingProperty = "out_c_status";
            _status.Top = 32;
            _status.Width = 120;

            _dateStamp = base.ControlFactory.CreateQuaralinLabelValue();
            _dateStamp.Height = 26;
            _dateStamp.Left = 5;
            _dateStamp.BindingProperty = "out_d_date_stamp";
            _dateStamp.Top = 64;
            _dateStamp.Width = 320;


            AddChild(_retryCaption);
            AddChild(_status);
            AddChild(_dateStamp);
            AddChild(_retryCount);
            AddChild(_description);
        }

        public Outbox DataContext
        {
            get { return _outbox; }
            set
            {
                _outbox = value;
                _description.Text = value.out_c_description;
                // The retry count and date stamp are not strings and go through ToString(), so
                // they appear in their types' default text form.
                _retryCount.Text = value.out_i_retry_count.ToString();
                _dateStamp.Text = value.out_d_date_stamp.ToString();
                _status.Text = value.out_c_status;
            }
        }

        public override double RowHeight
        {
            // 96 leaves 6 units below the date stamp, which spans 64 to 90.
            get { return 96; }
        }

    }
}
