/*
 * Platform selector passed to IElementFactory.CreateButtonElementWithHiddenOption.
 */
namespace ZenleLin.Core.Elements
{
    public enum ButtonPlatform { Android,iOS, Both, None }
}
