/*
 * Defines a member-less marker for controls and a custom control variant with sizing and driver
 * resources.
 */
namespace ZenleLin.Core.Controls
{
    public interface IQuaralinCustomControl : IQuaralinControl
    {
        bool SizesToContent { get; set; }
        
        object DriverSpecificResource { get; set; }
    }

    public interface IQuaralinControl
    {
    }
}
