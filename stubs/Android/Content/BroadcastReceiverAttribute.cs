// Stand-in for Android.Content.BroadcastReceiverAttribute (Mono.Android): a manifest attribute, kept as written.
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
    }
}
