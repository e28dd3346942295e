/*
 * Contract that maps an image name to an integer Android resource id.
 */
namespace ZenleLin.Core.Android.AppServices
{
	public interface IResourceLookup
	{
		int GetImageResourceId(string imageName);
	}
}
