/*
 * Maps a drawable name to its resource id by reflecting over Resource.Drawable, and returns 0 when
 * the lookup fails.
 */
using System;
using ZenleLin.Core.Android.AppServices;
using Android.Graphics.Drawables;
using Android.Widget;

namespace EvteDex.WorkRequest.Android.AppServices
{
	public class ResourceLookup : IResourceLookup
	{
		public ResourceLookup()
		{

		}

		public int GetImageResourceId(string imageName)
		{
			try{
				return (int)typeof(Resource.Drawable).GetField(imageName).GetValue(null);
			}catch(Exception){
				return 0;
			}
		}
	}
}
