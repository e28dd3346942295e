/*
 * Keyboard layouts; Normal and Default are aliases of Alpha, the zero default.
 */
namespace ZenleLin.Core.Elements
{
	public enum KeyboardTypes
	{
		Alpha,
		Numeric,
		Email,
		Phone,
		Normal = Alpha,
		Default = Alpha
	}
}
