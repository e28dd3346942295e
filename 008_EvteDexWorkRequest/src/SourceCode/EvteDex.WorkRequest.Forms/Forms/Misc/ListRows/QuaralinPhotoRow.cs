/*
 * Displays one work-order activity as a list row, with a 128 by 128 picture anchored to the right
 * and a caption label below it. LoadView must run before DataContext is set, because the setter
 * writes to the caption label that LoadView creates. Setting DataContext stores the activity,
 * fills the caption from its details text and starts an image download that later replaces the
 * placeholder picture. The explicit IQuaralinListRow members forward each get, set and call to the
 * base row's member of the same name.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Models.Work;
using ZenleLin.Services.Images;
using System;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.Forms.Misc.ListRows
{
    /// <summary>
    /// Defines the <see cref="QuaralinPhotoRow" />
    /// </summary>
    public class QuaralinPhotoRow : QuaralinListRow<WorkOrderActivity>, ZenleLin.Core.Rows.IQuaralinListRow<WorkOrderActivity>
    {
        /// <summary>
        /// The _picture
        /// </summary>
        private IQuaralinImage _picture;

        /// <summary>
        /// The _pictureCaption
        /// </summary>
        private IQuaralinLabel _pictureCaption;

        /// <summary>
        /// The _dataContext
        /// </summary>
        private WorkOrderActivity _dataContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuaralinPhotoRow"/> class.
        /// </summary>
        public QuaralinPhotoRow() : base()
        {
        }

        /// <summary>
        /// The LoadView
        /// </summary>
        public override void LoadView()
        {
            _picture = ControlFactory.CreateQuaralinImage();
            _picture.Right = StyleManager.Instance.SizeCardMargin;
            _picture.Top = StyleManager.Instance.SizeCardMargin;
            _picture.HorizontalAlignment = HorizontalAlignment.Right;
            _picture.Width = 128;
            _picture.Height = 128;
            // This placeholder image stays in place until DownloadImage gets a picture back, and
            // it is never replaced if neither download returns one.
            _picture.ImageName = "Placeholder128.128";

            _pictureCaption = ControlFactory.CreateQuaralinLabelValue();
            // The picture starts one margin down, so its bottom edge is at Height plus one margin,
            // and adding a second margin leaves a one-margin gap above the caption. RowHeight
            // counts the same stack: margin, 128 for the picture, margin, 24 for the caption,
            // margin, which gives 152 plus three margins. With a margin of 8 that is 176.
            _pictureCaption.Top = _picture.Height + StyleManager.Instance.SizeCardMargin * 2;
            _pictureCaption.Height = 24;
            _pictureCaption.Left = StyleManager.Instance.SizeCardMargin;
            _pictureCaption.Width = 220;

            AddChild(_picture);
            AddChild(_pictureCaption);
        }

        /// <summary>
        /// Gets the RowHeight
        /// </summary>
        public override double RowHeight => 152 + StyleManager.Instance.SizeCardMargin * 3;

        /// <summary>
        /// The DownloadImage
        /// </summary>
        /// <param name="woa_u_row_id">The woa_u_row_id<see cref="Guid"/></param>
        public async void DownloadImage(Guid woa_u_row_id)
        {
            // The thumbnail is tried first, and the full image is fetched only when no thumbnail
            // comes back. If both return null, the current picture is left as it is. Because the
            // method is async void, callers cannot await it, so the row shows the placeholder
            // until the download finishes.
            var picture = await ImageServices.DownloadThumbnailAsync("woa", woa_u_row_id, true);
            if (picture == null)
                picture = await ImageServices.DownloadImage("woa", woa_u_row_id, true);

            if (picture != null)
                _picture.Picture = picture;
        }


        /* IQuaralinListRow */

        /// <summary>
        /// Gets or sets the Binder
        /// </summary>
        ZenleLin.Core.Rows.IQuaralinListRowBinder<WorkOrderActivity> ZenleLin.Core.Rows.IQuaralinListRow<WorkOrderActivity>.Binder
        {
            get => Binder;
            set => Binder = value;
        }
        void ZenleLin.Core.Rows.IQuaralinListRow<WorkOrderActivity>.SetBackground(ZenleLin.Core.AppServices.Color color)
        {
            SetBackground(color);
        }
        bool ZenleLin.Core.Rows.IQuaralinListRow<WorkOrderActivity>.ShowNavImage
        {
            get => ShowNavImage;
            set => ShowNavImage = value;
        }
        ZenleLin.Core.AppServices.Color ZenleLin.Core.Rows.IQuaralinListRow<WorkOrderActivity>.BorderColor
        {
            get => BorderColor;
            set => BorderColor = value;
        }
        double? ZenleLin.Core.Rows.IQuaralinListRow<WorkOrderActivity>.BorderThickness
        {
            get => BorderThickness;
            set => BorderThickness = value;
        }

        /// <summary>
        /// Gets or sets the DataContext
        /// </summary>
        public WorkOrderActivity DataContext
        {
            set
            {
                _dataContext = value;

                // The download is started but not waited on, so the caption is filled at once.
                // Null or empty details show the shared CommonEmpty text instead of a blank label.
                DownloadImage(value.woa_u_row_id);
                _pictureCaption.Text = string.IsNullOrEmpty(value.woa_c_activity_details)
                    ? LanguageResources.CommonEmpty
                    : value.woa_c_activity_details;
            }
            get => _dataContext;
        }
    }
}
