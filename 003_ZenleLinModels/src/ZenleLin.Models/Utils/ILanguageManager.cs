namespace ZenleLin.Models.Utils
{
    /// <summary>
    /// Translates a phrase into the user's language.
    /// </summary>
    public interface ILanguageManager
    {
        string Resolve(string key, string defaultText);
    }
}
