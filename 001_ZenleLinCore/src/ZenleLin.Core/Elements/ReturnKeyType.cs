/*
 * Return key styles; Return is an alias of Enter, the zero default.
 */
namespace ZenleLin.Core.Elements
{
    public enum ReturnKeyType { Enter, Done, Next, Search, Return = Enter };
}
