/*
 * Lists the photo activities of one work order and lets the user add more. Start reads the
 * work-order Guid from the navigation parameters and loads the photos. AddPhoto asks for a source
 * and holds the chosen image in _addedPicture. SaveAddedPicture, which also runs from DidAppear,
 * takes that image, asks for notes, resizes it, records a "PH" activity, queues its bytes for
 * upload and reloads the list. Setting Photos switches between the list and the empty message, and
 * tapping a photo opens PhotoViewerViewModel for that activity.
 */
using ZenleLin.Core;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Work;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvteDex.WorkRequest.ViewModels.Misc
{
    public class PhotosViewModel : QuaralinViewModel
    {
        /// <summary>
        /// Both item commands lead to ShowPhoto: one receives the activity directly and the other
        /// unwraps it from ClickInfo.
        /// </summary>
        public PhotosViewModel()
        {
            woaSelectedCommand = new MvxCommand<WorkOrderActivity>((woa) => {
                ShowPhoto(woa);
            });

            _addPhotoCommand = new MvxCommand(() => {
                AddPhoto();
            });

            _photoClickedCommand = new MvxCommand<ClickInfo<WorkOrderActivity>>((clickInfo)  => {
                ShowPhoto(clickInfo.SelectedItem);
            });
        }

        /// <summary>
        /// Navigation key under which the caller must pass the work-order Guid.
        /// </summary>
        public const string WOM_U_ROW_ID = "WOM_U_ROW_ID";
        Guid _wom_u_row_id;
        ObservableCollection<WorkOrderActivity> _photos;
        MvxCommand<WorkOrderActivity> woaSelectedCommand;
        MvxCommand<ClickInfo<WorkOrderActivity>> _photoClickedCommand;
        MvxCommand _addPhotoCommand;

        public override async void Start()
        {
            base.Start();

			var guid = this.GetGuidNavParam(WOM_U_ROW_ID);

			// A missing parameter throws before any loading, so the repository query never runs
			// without a work-order id.
			if (guid == null)
			{
				throw new Exception("Expecting GUID parameter for [WOM_U_ROW_ID]");
			}

			_wom_u_row_id = (Guid)guid;

			var photos = await ZenleLin.Repo.Work.GetPhotosForWorkOrderAsync((Guid)_wom_u_row_id);
            Photos = photos.ToObservableCollection();
        }

        public override async void DidAppear()
        {
            base.DidAppear();

            // This runs on every reappearance and does nothing unless a picture is pending.
            await SaveAddedPicture();
        }

        /// <summary>Stores the picture just taken or picked (on Android it comes back after the screen reappeared).</summary>
        async Task SaveAddedPicture()
        {
            if (_addedPicture != null)
            {
                var picture = _addedPicture;
                // The field is cleared before the first await. AddPhoto and DidAppear can both
                // call this, and the second caller then finds null, so the same picture is not
                // saved twice.
                _addedPicture = null;
                var notes = await Popups.GetNotesAsync(string.Format("{0} ({1})", EvteDex.WorkRequest.Resources.LanguageResources.CommonNotes, EvteDex.WorkRequest.Resources.LanguageResources.CommonOptional), string.Empty, string.Empty);

                // Empty notes fall back to the current local date and time as text, so every photo
                // activity gets a description.
                if (string.IsNullOrEmpty(notes))
                {
                    notes = DateTime.Now.ToString();
                }

                picture.Resize(640, 640);//Limit file size for attachments, as big files tend to fail to upload
                // The activity is created first because its woa_u_row_id keys the queued image
                // upload.
                var woa = await ZenleLin.Repo.Work.AddWOAAsync(_wom_u_row_id, "PH", notes, 0);
                await ZenleLin.Repo.Outbox.AddImageUplaod(0, "woa", woa.woa_u_row_id, picture.GetBytes());

                // The whole list is fetched again so that the new activity appears.
                var photos = await ZenleLin.Repo.Work.GetPhotosForWorkOrderAsync(_wom_u_row_id);

                Photos = photos.ToObservableCollection();
            }
        }

        public void ShowPhoto(WorkOrderActivity woa)
        {
            // The viewer receives the object type "woa" and the activity's row id, not the
            // activity object.
            ShowViewModel<PhotoViewerViewModel>(new QuaralinViewModel.ILaunchArg[]{
                QuaralinViewModel.StrLaunchArg.Create("OBJECTTYPE", "woa"),
                QuaralinViewModel.GuidLaunchArg.Create("OBJECTID", woa.woa_u_row_id)
            });
        }

        public async void AddPhoto() 
        {
            var menuItem = await Popups.ShowMenu(EvteDex.WorkRequest.Resources.LanguageResources.CommonPhoto, new List<MenuItem> {
                new MenuItem {Caption = EvteDex.WorkRequest.Resources.LanguageResources.ImageSelectFile, Key = "FILE"},
                new MenuItem {Caption = EvteDex.WorkRequest.Resources.LanguageResources.ImageTakePhoto, Key = "CAMERA"},
                new MenuItem {Caption = EvteDex.WorkRequest.Resources.LanguageResources.CommonCancel, Key = "CANCEL"}
            });

            // A null item or a null key skips saving. CANCEL matches no case, so it leaves
            // _addedPicture as it was before SaveAddedPicture runs.
            if (menuItem != null && menuItem.Key != null)
            {
                switch (menuItem.Key)
                {
                    case "FILE":
                        _addedPicture = await Services.Imaging.GetPicture(ImagesPickerSource.Library, string.Empty);
                    break;
                    case "CAMERA":
                        _addedPicture = await Services.Imaging.GetPicture(ImagesPickerSource.Camera, string.Empty);
                        break;
                }
                await SaveAddedPicture();
            }
        }

        #region Properties

        public ObservableCollection<WorkOrderActivity> Photos
        {
            get { return _photos; }

            set
            {
                Set(ref _photos, value);

                // Null and empty lists both show the no-photos message. A list of 3 items shows
                // the list and hides the message.
                if (Photos == null) {
                    NoPhotosVisible = true;
                    PhotoListVisible = false;
                } else
                if (Photos.Count > 0) {
                    PhotoListVisible = true;
                    NoPhotosVisible = false;
                } else {
                    PhotoListVisible = false;
                    NoPhotosVisible = true;
                }

                RaisePropertyChanged(() => NoPhotosVisible);
                RaisePropertyChanged(() => PhotoListVisible);
            }
        }

        public MvxCommand<ClickInfo<WorkOrderActivity>> PhotoClickedCommand
        {
            get { return _photoClickedCommand; }
        }

        public MvxCommand<WorkOrderActivity> WOASelectedCommand 
        {
            get { return woaSelectedCommand; }
        }

        public MvxCommand AddPhotoCommand
        {
            get { return _addPhotoCommand; }
        }

        /// <summary>
        /// Holds a picture awaiting notes and storage. AddPhoto sets it, and SaveAddedPicture
        /// consumes and clears it.
        /// </summary>
        IQuaralinPicture _addedPicture;

        bool _photoListVisible;
        bool _noPhotosVisible;

        public bool PhotoListVisible
        {
            get { return _photoListVisible; }
            set { Set(ref _photoListVisible, value); }
        }

        public bool NoPhotosVisible
        {
            get { return _noPhotosVisible; }
            set { Set(ref _noPhotosVisible, value); }
        }

        #endregion
    }
}
