/*
 * Renders one AuditTrail record as a 132-high row of five labels: an entry type caption, a
 * description, the creation date beside a state, and notes at the bottom. LoadView builds and
 * places the labels and turns on the nav image. The DataContext setter then copies five model
 * fields straight into the labels, so it depends on LoadView having run. The explicit
 * IQuaralinListRow members forward to the inherited QuaralinListRow members so the list can use
 * the row through the interface.
 */
using System;
using ZenleLin.Core.Controls;
using static ZenleLin.Core.AppServices.StyleManager;
using ZenleLin.Models.Common;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Rows;

namespace ZenleLin.Sync.Forms.ListRows
{
    public class ListRowAuditTrail : QuaralinListRow <AuditTrail>, IQuaralinListRow<AuditTrail>
    {
        private IQuaralinLabel _description;
        private IQuaralinLabel _entityType;
        private IQuaralinLabel _notes;
        private IQuaralinLabel _dateStamp;
        /// <summary>
        /// This field has no access modifier, so it is private like the others.
        /// </summary>
        IQuaralinLabel _status;
        /// <summary>
        /// Holds the record last assigned through DataContext; it stays null until then.
        /// </summary>
        private AuditTrail _dataContext;

        public ListRowAuditTrail ()
        {

        }

        public override void LoadView ()
        {
            // Date and status share top 68 and height 26, so they form one line; the date spans
            // from left 14 to 214, and the status starts at 220.
            _dateStamp = ControlFactory.CreateQuaralinLabelValue ();
            _dateStamp.BindingProperty = "cCreateDate";
            _dateStamp.Left = 14;
            _dateStamp.Top = 68;
            _dateStamp.Height = 26;
            _dateStamp.Font = AppFonts.DescriptionValue;
            _dateStamp.Width = 200;

            _status = ControlFactory.CreateQuaralinLabelValue ();
            _status.BindingProperty = "aud_c_type_state";
            _status.Top = 68;
            _status.Height = 26;
            _status.Font = AppFonts.DescriptionValue;
            _status.Left = 220;
            _status.Width = 140;

            _description = ControlFactory.CreateQuaralinLabelValue();
            _description.BindingProperty = "aud_c_description";
            _description.Left = 14;
            _description.Top = 36;
            _description.Height = 32;
            _description.Font = AppFonts.DescriptionValue;
            _description.Width = 300;

            // Top sets the vertical order, not AddChild order: the type is at 0, the description
            // at 36, the date and status at 68, and the notes at 100.
            _entityType = ControlFactory.CreateQuaralinLabelCaption (); 
            _entityType.BindingProperty = "aud_c_type";
            _entityType.Left = 14;
            _entityType.Top = 0;
            _entityType.Font = AppFonts.DescriptionCaption;
            _entityType.Height = 32;
            _entityType.Width = 300;

            _notes = ControlFactory.CreateQuaralinLabelValue();
            _notes.BindingProperty = "aud_c_notes";
            _notes.Left = 14;
            _notes.Top = 100;
            _notes.Height = 32;
            _notes.Font = AppFonts.DescriptionValue;
            // The notes end at 100 + 32 = 132, the value RowHeight returns, so they reach the
            // row's bottom edge.
            _notes.Width = Double.NaN;
            
            AddChild (_description);
            AddChild (_entityType);
            AddChild (_notes);
            AddChild (_dateStamp);
            AddChild (_status);

            // The nav image is on because the audit trail list binds a selection command.
            ShowNavImage = true;
        }

        public AuditTrail DataContext
        {
            get
            {
                return _dataContext;
            }
            set
            {
                // A null record throws on the first field read, and by then the stored field has
                // already been replaced.
                _dataContext = value;
                _notes.Text = value.aud_c_notes;
                _entityType.Text = value.aud_c_type;
                _description.Text = value.aud_c_description;
                _status.Text = value.aud_c_type_state;
                _dateStamp.Text = value.cCreateDate;
            }
        }

        public override double RowHeight
        {
            get
            {
                // This matches the bottom of the notes label, so change both together if the
                // layout changes.
                return 132;
            }
        }

        IQuaralinListRowBinder<AuditTrail> IQuaralinListRow<AuditTrail>.Binder
        {
            get
            {
                return Binder;
            }

            set
            {
                Binder = value;
            }
        }

        void IQuaralinListRow<AuditTrail>.SetBackground(Color color)
        {
            SetBackground (color);
        }

        /// <summary>
        /// switch to show or hide the nav image. used in list that has a command on selection
        /// </summary>
        /// <value><c>true</c> if show nav image; otherwise, <c>false</c>.</value>
        bool IQuaralinListRow<AuditTrail>.ShowNavImage
        {
            get
            {
                return ShowNavImage;
            }

            set
            {
                ShowNavImage = value;
            }
        }

        Color IQuaralinListRow<AuditTrail>.BorderColor
        {
            get
            {
                return BorderColor;
            }

            set
            {
                BorderColor = value;
            }
        }

        double? IQuaralinListRow<AuditTrail>.BorderThickness
        {
            get
            {
                return BorderThickness;
            }

            set
            {
                BorderThickness = value;
            }
        }

    }
}
