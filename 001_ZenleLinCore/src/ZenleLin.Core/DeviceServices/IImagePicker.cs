namespace ZenleLin.Core.DeviceServices
{
  public enum ImagesPickerSource
    {
        Camera,
        FileLibrary
    }
}
