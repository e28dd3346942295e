/*
 * Row image contract: show an image by name, with a settable image name and background color.
 */
namespace ZenleLin.Core.Rows
{
    public interface IQuaralinRowImage
    {
        void ShowImage(string imageName);
        string ImageName { get; set; }
        string BackgroundColor { get; set; }
    }
}
