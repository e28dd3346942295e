/*
 * Shows one photo with its caption above it under a fixed title and a back arrow. The caption text
 * and picture come from PhotoViewerViewModel through two bindings.
 */
using ZenleLin.Core.Elements;

using EvteDex.WorkRequest.ViewModels.Misc;

namespace EvteDex.WorkRequest.Forms.Misc
{
    public class PhotoViewerForm : QuaralinForm
    {
        IQuaralinPictureElement _picture;
        IQuaralinStringElement _caption;

        /// <summary>
        /// Both bindings use fields that CreateForm assigns, so CreateForm must run before this
        /// method even though it is written later.
        /// </summary>
        public override void CreateBindings()
        {
            CreateBinding(_picture)
                .For(sl => sl.Photo)
                .To((PhotoViewerViewModel vm) => vm.Photo)
                .Apply();

            CreateBinding(_caption)
                .For(sl => sl.Value)
                .To((PhotoViewerViewModel vm) => vm.Caption)
                .Apply();
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            var section = ElementFactory.CreateSection();

            _caption = ElementFactory.CreateStringElement();
            // Hiding the caption label leaves only the bound text visible.
            _caption.CaptionVisible = false;
            _picture = ElementFactory.CreatePictureElement();

            // The caption is added before the picture, so it appears above it in the section.
            section.Add(_caption);
            section.Add(_picture);
            Root.Add(section);

            SupportBackArrow = true;
        }

        public override string GetFormTitle()
        {
            return Resources.LanguageResources.CommonPhoto;
        }
    }
}
