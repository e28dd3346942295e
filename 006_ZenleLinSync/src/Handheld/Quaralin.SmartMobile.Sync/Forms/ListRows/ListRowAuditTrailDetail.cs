/*
 * Draws one AuditTrailDetail as a 128-high list row, with a date caption above a notes value.
 * LoadView must run before DataContext is assigned, because the setter writes into the labels that
 * LoadView creates. The remaining members are explicit IQuaralinListRow implementations that
 * forward to the same-named members of the QuaralinListRow base, so the list can reach them
 * through the interface.
 */
using System;
using ZenleLin.Core.Controls;
using static ZenleLin.Core.AppServices.StyleManager;
using ZenleLin.Models.Common;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Rows;

namespace ZenleLin.Sync.Forms.ListRows
{
    public class ListRowAuditTrailDetail : QuaralinListRow <AuditTrailDetail>, IQuaralinListRow<AuditTrailDetail>
    {
        private IQuaralinLabel _notes;
        private IQuaralinLabel _dateStamp;
        /// <summary>
        /// Holds the record last assigned through DataContext; it stays null until a record is set.
        /// </summary>
        private AuditTrailDetail _ctx;

        public ListRowAuditTrailDetail ()
        {
		}

        public override void LoadView ()
        {
            // The notes sit under the date: top 30 plus height 80 ends at 110, below the date
            // label, which ends at 4 + 24 = 28.
            _notes = ControlFactory.CreateQuaralinLabelValue ();
            _notes.Left = 14;
            _notes.Top = 30;
            _notes.Height = 80;
            _notes.Width = Double.NaN;
            // The binding names match the properties that the DataContext setter also copies by
            // hand: atd_c_notes and DisplayDate.
            _notes.BindingProperty = "atd_c_notes";

            _dateStamp = ControlFactory.CreateQuaralinLabelCaption ();
            _dateStamp.Left = 14;
            _dateStamp.Width = Double.NaN;
            _dateStamp.Top = 4;
            _dateStamp.Height = 24;
            _dateStamp.BindingProperty = "DisplayDate";

            AddChild (_notes);
            AddChild (_dateStamp);
        }

        public AuditTrailDetail DataContext
        {
            get
            {
                return _ctx;
            }
            set
            {
                // A null value throws at the first field read below, after the stored field has
                // already been replaced.
                _ctx = value;
                _notes.Text = _ctx.atd_c_notes;
                _dateStamp.Text = _ctx.DisplayDate;
            }
        }

        public override double RowHeight 
        {
            get {
                // This fixed height leaves 18 units below the notes label, which ends at 110.
                return 128; 
            }
        }

        IQuaralinListRowBinder<AuditTrailDetail> IQuaralinListRow<AuditTrailDetail>.Binder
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

        void IQuaralinListRow<AuditTrailDetail>.SetBackground(Color color)
        {
            SetBackground(color);
        }

        /// <summary>
        /// switch to show or hide the nav image. used in list that has a command on selection
        /// </summary>
        /// <value><c>true</c> if show nav image; otherwise, <c>false</c>.</value>
        bool IQuaralinListRow<AuditTrailDetail>.ShowNavImage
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

        Color IQuaralinListRow<AuditTrailDetail>.BorderColor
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

        double? IQuaralinListRow<AuditTrailDetail>.BorderThickness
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
