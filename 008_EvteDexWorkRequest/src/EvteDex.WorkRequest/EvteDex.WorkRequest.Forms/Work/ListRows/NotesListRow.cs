/*
 * Draws one WorkOrderActivity note as a list row with a source icon, a creator-and-date line, up
 * to three lines of note text, and a borderless delete button. LoadView creates and lays out the
 * controls. The DataContext setter then fills them from the activity. The setter writes to the
 * labels that LoadView creates, so LoadView must run before any activity is assigned.
 * CalculateRowHeight gives the row a taller height only when the note has text.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Work;

namespace EvteDex.WorkRequest.Forms.Work.ListRows
{
    public class NotesListRow : QuaralinListRow<WorkOrderActivity>, IQuaralinListRow<WorkOrderActivity>
    {
        #region Controls
        private IQuaralinLabel _notesIcon;
        private IQuaralinLabel _notesLabel;
        private IQuaralinLabel _notesBy;
        private IQuaralinButton _deleteButton;
        #endregion

        private WorkOrderActivity _dataContext;
        public NotesListRow() : base()
        {
        }

        public WorkOrderActivity DataContext
        {
            get { return _dataContext; }
            set
            {
                _dataContext = value;
                // Writes the creator name, then " - ", then the create date, in one line.
                _notesBy.Text = string.Format("{0} - {1}", value.woa_c_create_user, value.cCreateDate);
                _notesLabel.Text = value.woa_c_activity_details;
                // The wrench icon is written every time, so a row given a second activity does not
                // keep a ticket icon from the first one.
                _notesIcon.Text = StyleManager.Instance.WrenchIcon;
                if (value.CreatedByRequestor)
                    _notesIcon.Text = StyleManager.Instance.TicketIcon;
            }
        }
        public override double RowHeight { get { return 64; } }
        /// <summary>
        /// A null or empty note gets 64, the same as RowHeight. Any text gets 80 to make room for
        /// the label under the icon line.
        /// </summary>
        public override double CalculateRowHeight(WorkOrderActivity model, double cellWidth)
        {
            if (string.IsNullOrEmpty(model.woa_c_activity_details))
                return 64;

            return 80;
        }

        public async override void LoadView()
        {
            _notesIcon = ControlFactory.CreateQuaralinLabelValue();
            _notesIcon.Top = StyleManager.Instance.SizeCardMargin;
            _notesIcon.Font = StyleManager.AppFonts.H4;
            _notesIcon.Left = StyleManager.Instance.SizeCardMargin;
            _notesIcon.Width = 16;
            _notesIcon.Height = 16;
            _notesIcon.HorizontalAlignment = HorizontalAlignment.Left;
            _notesIcon.VerticalAlignment = VerticalAlignment.Top;
            _notesIcon.FontFamily = StyleManager.AppFontFamily.FontAwesome;

            _notesBy = ControlFactory.CreateQuaralinLabelValue();
            _notesBy.Top = StyleManager.Instance.SizeCardMargin;
            _notesBy.Font = StyleManager.AppFonts.H4;
            // The label starts after the icon plus a margin on each side of it. For example, a
            // margin of 8 gives 8 * 2 + 16 = 32.
            _notesBy.Left = (StyleManager.Instance.SizeCardMargin * 2) + _notesIcon.Width;
            _notesBy.HorizontalAlignment = HorizontalAlignment.Left;
            _notesBy.VerticalAlignment = VerticalAlignment.Top;
            _notesBy.Width = 200;
            _notesBy.Height = 16;

            _deleteButton = ControlFactory.CreateQuaralinButton();
            _deleteButton.HorizontalAlignment = HorizontalAlignment.Right;
            // The 36x36 button is shifted 10 up and 10 right past the card margin, so the small
            // close icon still sits near the corner.
            _deleteButton.Top = StyleManager.Instance.SizeCardMargin - 10;
            _deleteButton.Width = 36;
            _deleteButton.Height = 36;
            _deleteButton.Right = StyleManager.Instance.SizeCardMargin - 10;
            // The icon is drawn in mid grey (175,175,175), and the background has alpha 0 so only
            // the icon shows.
            _deleteButton.TextColor = Color.ColorFromARGB((byte)255, (byte)175, (byte)175, (byte)175);
            _deleteButton.Icon = StyleManager.Instance.ButtonCloseIcon;
            _deleteButton.ButtonText = string.Empty;
            _deleteButton.BackgroundColor = Color.ColorFromARGB((byte)0, (byte)0, (byte)0, (byte)0);
            _deleteButton.VerticalAlignment = VerticalAlignment.Center;

            _notesLabel = ControlFactory.CreateQuaralinLabelValue();
            // This names the activity's details field. The DataContext setter also writes the text
            // directly.
            _notesLabel.BindingProperty = "woa_c_activity_details";
            _notesLabel.Left = StyleManager.Instance.SizeCardMargin;
            _notesLabel.Right = StyleManager.Instance.SizeCardMargin;
            // The note text starts right under the icon row, at margin + 16, and stretches between
            // the left and right margins.
            _notesLabel.Top = _notesIcon.Top + _notesIcon.Height;
            _notesLabel.Font = StyleManager.AppFonts.H4;
            _notesLabel.Height = 48;
            _notesLabel.MaxLines = 3;


            AddChild(_notesBy);
            AddChild(_notesIcon);
            AddChild(_notesLabel);
            AddChild(_deleteButton);
        }
    }
}
