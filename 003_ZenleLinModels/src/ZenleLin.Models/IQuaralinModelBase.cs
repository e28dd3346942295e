namespace ZenleLin.Models
{
    /// <summary>
    /// Marks a model that list rows and elements can show.
    /// </summary>
    public interface IQuaralinModelBase
    {
    }
}
