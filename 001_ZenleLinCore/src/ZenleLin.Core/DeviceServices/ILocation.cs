namespace ZenleLin.Core.DeviceServices
{
    /// <summary>
    /// The device location service.
    /// </summary>
    public interface ILocation
    {
    }
}
