/*
 * Builds a photos screen for a work order: a plus button in the top bar, a section holding a
 * wrapping no-photos message, a list of WorkOrderActivity items drawn with QuaralinPhotoRow, and a
 * sync status area. CreateBindings then connects these to a PhotosViewModel. Its Photos collection
 * fills the list, and two separate visibility flags choose between the list and the message. Its
 * commands handle adding a photo, selecting a row, tapping an image and syncing now. The bindings
 * use the fields that CreateForm assigns, so they rely on CreateForm having run first.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.AppServices;

using ZenleLin.Models.Work;
using EvteDex.WorkRequest.ViewModels.Misc;
using EvteDex.WorkRequest.Forms.Misc.ListRows;

namespace EvteDex.WorkRequest.Forms.Misc
{
    public class PhotosForm : QuaralinForm
    {
        IQuaralinSection _topSection;
        IQuaralinStringElement _noPhotosMessage;
        IQuaralinList<WorkOrderActivity> _imageList;
        IQuaralinTopNavButton _addPhoto;

        public override void CreateForm()
        {
            SupportBackArrow = true;
            _addPhoto = AddRightTopIconButton(StyleManager.Instance.PlusIcon);

            Root = ElementFactory.CreateRootElement();

            _topSection = ElementFactory.CreateSection();
            _noPhotosMessage = ElementFactory.CreateStringElement();
            _noPhotosMessage.ShouldWrap = true;
            _noPhotosMessage.CaptionVisible = false;
            // The message text is set once here and never bound, so only its visibility changes
            // later, through the section binding.
            _noPhotosMessage.Value = Resources.LanguageResources.WOANoPhotos;
            _topSection.Add(_noPhotosMessage);
            Root.Add(_topSection);

            // The second type argument picks the row class used to draw each WorkOrderActivity in
            // the list.
            _imageList = ElementFactory.CreateList<WorkOrderActivity, QuaralinPhotoRow>();
            AddQuaralinListElement(_imageList);
            HasSyncStatus = true;
        }

        public override void CreateBindings()
        {
            CreateBinding(SyncStatusElement)
                .For(c => c.SyncInProcess)
                .To((PhotosViewModel vm) => vm.SyncInProgress)
                .Apply();

            CreateBinding(SyncStatusElement)
                .For(c => c.SyncNowCommand)
                .To((PhotosViewModel vm) => vm.SyncNowCommand)
                .Apply();

            CreateBinding(_addPhoto)
                .For(sl => sl.TapCommand)
                .To((PhotosViewModel vm) => vm.AddPhotoCommand)
                .Apply();

            CreateBinding(_imageList)
                .For(sl => sl.DataSource)
                .To((PhotosViewModel vm) => vm.Photos)
                .Apply();
            
            // The list and the message section each follow their own flag on the view model, so
            // which of the two shows is decided there and not in this form.
            CreateBinding(_imageList)
                .For(sl => sl.IsVisible)
                .To((PhotosViewModel vm) => vm.PhotoListVisible)
                .Apply();

            // A tap on a row and a tap on its image go to different commands.
            CreateBinding(_imageList)
                .For(sl => sl.ItemSelectedCommand)
                .To((PhotosViewModel vm) => vm.WOASelectedCommand)
                .Apply();

            CreateBinding(_imageList)
                .For(sl => sl.ImageClickedCommand)
                .To((PhotosViewModel vm) => vm.PhotoClickedCommand)
                .Apply();

            // Visibility is bound on the whole section rather than the message element, so hiding
            // it removes the message row entirely.
            CreateBinding(_topSection)
                .For(sl => sl.IsVisible)
                .To((PhotosViewModel vm) => vm.NoPhotosVisible)
                .Apply();
        }

        public override string GetFormTitle()
        {
            return Resources.LanguageResources.CommonPhotos;
        }
    }
}
