/*
 * Shows a single photo for an object whose type and id arrive as navigation parameters. Start
 * first shows a local placeholder picture. DidAppear then reads both parameters and throws if
 * either is missing. When the type is "woa" in any letter case, it loads that activity's details
 * as the caption. It then downloads the image, and only a non-null result replaces the placeholder
 * and makes the photo visible.
 */
using System;
using System.Reflection;


using ZenleLin.Models;

using ZenleLin.Core.Models;
using ZenleLin.Core;

using ZenleLin.Core.ViewModels;
using ZenleLin.Core.DeviceServices;
using System.Linq.Expressions;
using ZenleLin.Models.Work;


namespace EvteDex.WorkRequest.ViewModels.Misc
{
    public class PhotoViewerViewModel : QuaralinViewModel
    {
        /// <summary>
        /// Keys for the navigation parameters that DidAppear reads; a caller must supply both or
        /// DidAppear throws.
        /// </summary>
        public const string OBJECT_TYPE = "OBJECTTYPE";
        public const string OBJECT_ID = "OBJECTID";
        /// <summary>
        /// The caption keeps this "-" default unless the object type is "woa".
        /// </summary>
        string _caption = "-";
        public PhotoViewerViewModel()
        {
        }

        public override async void Start()
        {
            base.Start();

            Photo = await Services.Imaging.GetLocalPicture("Placeholder.128.128");
        }

        public override async void DidAppear()
        {
            base.DidAppear();
            var SOURCE = GetStringNavParam(OBJECT_TYPE);
            var OID = GetGuidNavParam(OBJECT_ID);

            if (string.IsNullOrEmpty(SOURCE))
                throw new Exception("Missing Object Type");
            if (!OID.HasValue)
                throw new Exception("Missing ObjectId");

            // Only the "woa" type has a caption source; every other type keeps the default caption
            // but still downloads the image.
            if (SOURCE.ToLower() == "woa")
            {
                var woa = await ZenleLin.Repo.Work.GetWOAAsync(OID.Value);
                Caption = woa.woa_c_activity_details;
            }

            IsBusy = true;
            var imagePath = await ZenleLin.Services.Images.ImageServices.DownloadImage(SOURCE, OID.Value, true);
            // A null path leaves the placeholder in place and PhotoVisible unchanged.
            if (imagePath != null)
            {
                Photo = imagePath;
                PhotoVisible = true;
            }
            IsBusy = false;
        }


        IQuaralinPicture _photo;
        public IQuaralinPicture Photo
        {
            get
            {
                return _photo;
            }

            set
            {
                Set<IQuaralinPicture>(ref _photo, value);
            }
        }

        public string Caption
        {
            get { return _caption; }
            set { Set<string>(ref _caption, value); }
        }

        bool _photoVisible;

        public bool PhotoVisible
        {
            get { return _photoVisible; }
            set { Set<bool>(ref _photoVisible, value); }
        }

    }
}
