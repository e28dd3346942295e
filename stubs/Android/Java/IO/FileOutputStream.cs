// Stand-in for Java.IO.FileDescriptor and Java.IO.FileOutputStream (Mono.Android): an open file (here a stream) and
// the output stream that writes bytes to it.
using System.IO;

namespace Java.IO
{
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(Stream stream)
        {
            Stream = stream;
        }

        internal Stream Stream { get; }
    }

    public class FileOutputStream : Java.Lang.Object
    {
        readonly Stream _stream;

        public FileOutputStream(FileDescriptor fdObj)
        {
            _stream = fdObj.Stream;
        }

        public void Write(byte[] buffer)
        {
            _stream.Write(buffer, 0, buffer.Length);
        }

        public void Close()
        {
            _stream.Flush();
        }
    }
}
