// Stand-in for Android.OS.ParcelFileDescriptor and CancellationSignal (Mono.Android): the file the print service hands
// to an app to write its document into (here a stream the service reads back), and the signal of a cancelled job.
using System.IO;

namespace Android.OS
{
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(Stream stream)
        {
            FileDescriptor = new Java.IO.FileDescriptor(stream);
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }
    }

    public sealed class CancellationSignal : Java.Lang.Object
    {
        internal CancellationSignal()
        {
        }
    }
}
