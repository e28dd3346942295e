/*
 * Shows one handheld sync log entry as a list row of five labels. LoadView creates and places the
 * labels, and the DataContext setter copies the entry's fields into them. LoadView therefore has
 * to run before DataContext is assigned, because until then the label fields are still null.
 * RowHeight reports a fixed height that the laid-out labels fit inside.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.Forms.ListRows
{
    public class ListRowHandheldSyncLog : QuaralinListRow<HandheldSyncLog>, IQuaralinListRow<HandheldSyncLog>
    {
        private IQuaralinLabel                  _recordType,
                                              _dateTime,
                                              _description,
											  _status,
                                              _logDetails;

        private HandheldSyncLog                _dataContext;

        // Default Constructor
        public ListRowHandheldSyncLog()
        {}

        /// <summary>
        /// Builds three bands. Date and log type sit side by side from top 4 to 28, log details run
        /// from 30 to 62, and description and status sit side by side from 76 to 100. Each
        /// BindingProperty names the model member that the setter copies into that label.
        /// </summary>
        public override void LoadView()
        {
            _dateTime = base.ControlFactory.CreateQuaralinLabelCaption();

            _dateTime.Top       = 4;
            _dateTime.Left      = 14;
            _dateTime.Width     = 160;
            _dateTime.Height    = 24;
            _dateTime.BindingProperty = "cDateStamp";

            _recordType = base.ControlFactory.CreateQuaralinLabelCaption();
            _recordType.Top     = 4;
            _recordType.Left    = 200;
            _recordType.Width   = 100;
            _recordType.Height  = 24;
            _recordType.BindingProperty = "hhl_c_logtype";

            _logDetails = base.ControlFactory.CreateQuaralinLabelValue();
            _logDetails.Top = 30;
            _logDetails.Left = 14;
            _logDetails.Width = double.NaN;
            _logDetails.Height = 32;
            _logDetails.BindingProperty = "hhl_c_logdetails";

            _description = base.ControlFactory.CreateQuaralinLabelValue();
            _description.Top = 76;
            _description.Left = 14;
            _description.Width = 150;
            _description.Height = 24;
            _description.BindingProperty = "hhl_c_description";


            _status = base.ControlFactory.CreateQuaralinLabelValue();
            _status.Top = 76;
            _status.Left = 165;
            _status.Width = 145;
            _status.Height = 24;
            _status.BindingProperty = "Misc";

            AddChild(_recordType);
            AddChild(_dateTime);
            AddChild(_description);
            AddChild(_status)
                ;
            AddChild(_logDetails);
               
        }

        public HandheldSyncLog DataContext
        {
            get { return _dataContext; }
            set 
            {
                _dataContext = value;
                // A null value throws here at the first member read, after _dataContext has
                // already been replaced.
                _dateTime.Text = value.cDateStamp;
                _recordType.Text = value.hhl_c_logtype;
                _logDetails.Text = value.hhl_c_logdetails;
                _description.Text = value.hhl_c_description;
                _status.Text = value.Misc;
            }
        }

        public override double RowHeight
        {
            // 106 is the bottom of the lowest band (76 + 24 = 100) plus 6 units of space.
            get { return 106; }
        }
    }
}
