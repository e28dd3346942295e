/*
 * Renders one HandheldSyncSession as a 92-high list row: the description sits on top, then Date
 * and Duration caption labels, each paired with a value label. LoadView creates and places the
 * five labels, and the DataContext setter copies hhs_c_description, cStart and cDuration into
 * them, so LoadView must run first. The nav image is switched on for every row. The explicit
 * IQuaralinListRow members forward to the QuaralinListRow base members of the same name.
 */
using ZenleLin.Core.Controls;
using static ZenleLin.Core.AppServices.StyleManager;
using ZenleLin.Models.Sync;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Rows;
using ZenleLin.Core.Resources;

namespace ZenleLin.Sync.Forms.ListRows
{
    public class ListRowHandheldSync : QuaralinListRow <HandheldSyncSession>, IQuaralinListRow<HandheldSyncSession>
    {
        private IQuaralinLabel _description;
        private IQuaralinLabel _dateTimeLabel;
        private IQuaralinLabel _dateTime;
        private IQuaralinLabel _durationLabel;
        private IQuaralinLabel _duration;
        /// <summary>
        /// Holds the session last assigned through DataContext; it stays null until then.
        /// </summary>
        private HandheldSyncSession _dataContext;

        public ListRowHandheldSync ()
        {

        }

        public override void LoadView ()
        {
            _description = ControlFactory.CreateQuaralinLabelCaption();
            _description.Top = 4;
            _description.Left = 14;
            _description.Width = 96;
            _description.Height = 24;
			_description.BindingProperty = "hhs_c_description";

            // Caption labels get fixed localized text and have no BindingProperty, so only the
            // value labels follow the data.
            _dateTimeLabel = ControlFactory.CreateQuaralinLabelCaption();
            _dateTimeLabel.Text = LanguageResources.Common_Date;
            _dateTimeLabel.Top = 32;
            _dateTimeLabel.Left = 14;
            _dateTimeLabel.Width = 96;
            _dateTimeLabel.Height = 24;

            // Each value shares its caption's top, 32 here and 64 for the duration, so each pair
            // reads as one line.
            _dateTime = ControlFactory.CreateQuaralinLabelValue();
            _dateTime.Top = 32;
            _dateTime.Left = 104;
            _dateTime.Width = 200;
            _dateTime.Height = 24;
            _dateTime.BindingProperty = "cStart";

            _durationLabel = ControlFactory.CreateQuaralinLabelCaption();
            _durationLabel.Top = 64;
            _durationLabel.Left = 14;
            _durationLabel.Width = 96;
            _durationLabel.Height = 24;
            _durationLabel.Text = LanguageResources.Common_Duration;

            _duration = ControlFactory.CreateQuaralinLabelValue();
            _duration.Top = 64;
            _duration.Left = 104;
            _duration.Width = 200;
            _duration.Height = 24;
            _duration.BindingProperty = "cDuration";

            AddChild(_description);
            AddChild(_dateTimeLabel);
            AddChild(_dateTime);
            AddChild(_durationLabel);
            AddChild(_duration);

            // The row shows the navigation image because the list it is used in binds a command to
            // selection.
            ShowNavImage = true;

            ShowNavImage = true;
        }

        public HandheldSyncSession DataContext
        {
            get
            {
                return _dataContext;
            }
            set
            {
                // A null session throws at the first field read below, and the labels keep their
                // previous text.
                _dataContext = value;
                _description.Text= value.hhs_c_description;
                _dateTime.Text = value.cStart;
                _duration.Text = value.cDuration;
            }
        }

        public override double RowHeight
        {
            get
            {
                // 92 follows the layout: the last line starts at 64 and is 24 high, so it ends at
                // 88, leaving 4 below to match the 4 above the description.
                return 92;
            }
        }

        IQuaralinListRowBinder<HandheldSyncSession> IQuaralinListRow<HandheldSyncSession>.Binder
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

        /// <summary>
        /// The interface call delegates to the base class, so both paths colour the row the same
        /// way.
        /// </summary>
        void IQuaralinListRow<HandheldSyncSession>.SetBackground(Color color)
        {
            SetBackground(color);
        }

        /// <summary>
        /// switch to show or hide the nav image. used in list that has a command on selection
        /// </summary>
        /// <value><c>true</c> if show nav image; otherwise, <c>false</c>.</value>
        bool IQuaralinListRow<HandheldSyncSession>.ShowNavImage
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

        Color IQuaralinListRow<HandheldSyncSession>.BorderColor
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

        double? IQuaralinListRow<HandheldSyncSession>.BorderThickness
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
