/*
 * Has MvvmCross load its DownloadCache plugin at startup through the plugin's loader.
 */
using MvvmCross.Platform.Plugins;

namespace EvteDex.WorkRequest.Android.Bootstrap
{
    public class DownloadCachePluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.DownloadCache.PluginLoader>
    {
    }
}
