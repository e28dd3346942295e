/*
 * Picture sources; Library and PhotoLibrary are aliases that share FileLibrary's value.
 */
namespace ZenleLin.Core.DeviceServices
{
  public enum ImagesPickerSource
    {
        Camera,
        FileLibrary,
        Library = FileLibrary,
        PhotoLibrary = FileLibrary
    }
}
