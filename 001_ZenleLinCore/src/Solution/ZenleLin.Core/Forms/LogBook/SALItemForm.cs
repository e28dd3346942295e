/*
 * Declares an internal class whose only member is an empty public constructor.
 */
namespace ZenleLin.Core.Forms.LogBook
{
	class SALItemForm
	{
        public SALItemForm()
        {
        }
    }
}
