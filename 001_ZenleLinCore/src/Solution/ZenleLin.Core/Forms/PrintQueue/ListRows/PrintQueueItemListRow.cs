/*
 * Draws one print queue entry as a 64-unit row with its description on top and its creation date
 * beneath. LoadView creates the two labels. The DataContext setter fills them, parsing the stored
 * date string and showing it in local time. CalculateRowHeight and RowHeight both give 64, so
 * every entry has the same height whatever its content.
 */
using System;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Common;

namespace ZenleLin.Core.Forms.PrintQueue.ListRows
{
    using Models = ZenleLin.Models;
    /// <summary>
    /// Models is the alias declared above, so Models.Common.PrintQueue names the model type rather
    /// than the enclosing PrintQueue namespace.
    /// </summary>
    public class PrintQueueItemListRow : QuaralinListRow<Models.Common.PrintQueue>, IQuaralinListRow<Models.Common.PrintQueue>
    {
        IQuaralinLabel _documentName;

        IQuaralinLabel _documentDate;

        Models.Common.PrintQueue _printQueue;

        public PrintQueueItemListRow()
        {

        }

        public Models.Common.PrintQueue DataContext
        {
            get
            {
                return _printQueue;
            }

            set
            {
                _printQueue = value;
                _documentName.Text = value.prq_c_description;
                // DateTime.Parse uses the current culture and throws on a null or unparsable
                // string. A string with no zone is read as Unspecified, which ToLocalTime treats
                // as UTC, so 10:00 shows as 11:00 at UTC+1. A string that carries an offset is
                // already converted to local by Parse.
                _documentDate.Text = DateTime.Parse(value.prq_d_create_date).ToLocalTime().ToString();
            }
        }

        public override double RowHeight
        {
            get
            {
                return 64;
            }
        }

        public override void LoadView()
        {
            _documentName = ControlFactory.CreateQuaralinLabelValue();
            // Layout: the name spans 4 to 28 and the date 32 to 56, leaving 8 below inside the
            // 64-unit row.
            _documentName.Top = 4;
            _documentName.Left = 12;
            _documentName.Width = 300;
            _documentName.Height = 24;
            _documentName.BindingProperty = "prq_c_description";

            _documentDate = ControlFactory.CreateQuaralinLabelValue();
            _documentDate.Top = 32;
            _documentDate.Left = 12;
            _documentDate.Width = 300;
            _documentDate.Height = 24;
            _documentDate.BindingProperty = "prq_d_create_date";

            AddChild(_documentName);
            AddChild(_documentDate);
        }

        public double CalculateRowHeight(Models.Common.PrintQueue model)
        {
            return 64;
        }

        IQuaralinListRowBinder<Models.Common.PrintQueue> IQuaralinListRow<Models.Common.PrintQueue>.Binder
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

        void IQuaralinListRow<Models.Common.PrintQueue>.SetBackground(Color color)
        {
            this.SetBackground(color);
        }

        bool IQuaralinListRow<Models.Common.PrintQueue>.ShowNavImage
        {
            get
            {
                return this.ShowNavImage;
            }
            set
            {
                this.ShowNavImage = value;
            }
        }

        Color IQuaralinListRow<Models.Common.PrintQueue>.BorderColor
        {
            get
            {
                return this.BorderColor;
            }
            set
            {
                this.BorderColor = value;
            }
        }

        double? IQuaralinListRow<Models.Common.PrintQueue>.BorderThickness
        {
            get
            {
                return this.BorderThickness;
            }
            set
            {
                this.BorderThickness = value;
            }
        }
    }
}
