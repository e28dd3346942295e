/*
 * Holds an image as an encoded byte array that can be loaded from a stream, shrunk to fit a
 * bounding box, and turned into an Android Bitmap. CreateFromStream or SetBytes must supply the
 * bytes before Resize or GetBitmap use them. Resize decodes the current bytes, scales them down,
 * and replaces them with JPEG data. GetBytes and GetBitmap then read whatever bytes are current.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Android.Models
{
    public class QuaralinPicture : IQuaralinPicture, IDisposable
    {
        byte[] _imageBytes;

        int _resourceId;

        public QuaralinPicture()
        {
        }

        public Task<bool> CreateFromStream(Stream stream)
        {
            // The stream is read on a thread-pool task. The returned task completes with true
            // after the read, or faults with whatever exception the read threw.
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            Task.Run(() =>
            {
                try
                {
                    // The buffer is sized from stream.Length, so the stream must report its
                    // length.
                    _imageBytes = new byte[stream.Length];
                    stream.Read(_imageBytes, 0, (int) stream.Length);
                    tcs.SetResult(true);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });

            return tcs.Task;
        }

        public void Resize(float maxX, float maxY)
        {
            using (var originalImage = BitmapFactory.DecodeByteArray(_imageBytes, 0, _imageBytes.Length))
            {
                int width = originalImage.Width;
                int height = originalImage.Height;

            // Images already within both limits keep their original bytes and format. Only larger
            // ones are re-encoded.
            if ((width > maxX || height > maxY))
                {
                    float ratio = 1;
                    if(maxX > 0 || maxY > 0)
                    {
                        // A limit of zero or less is ignored by substituting float.MaxValue.
                        // Example: a 1000x500 image with maxX 200 and maxY 200 gives min(1, 0.2,
                        // 0.4) = 0.2 and a 200x100 result. With maxY set to 0, only maxX/width
                        // counts.
                        ratio = Math.Min (ratio, Math.Min (maxX > 0 ? maxX / width : float.MaxValue, maxY > 0 ? maxY / height : float.MaxValue));
                    }

                    using (var resizedImage = Bitmap.CreateScaledBitmap (originalImage, (int)(ratio * width), (int)(ratio * height), true))
                    {
                        using (MemoryStream ms = new MemoryStream ())
                        {
                            // Resized images are stored as JPEG at quality 80, whatever the input
                            // format was.
                            resizedImage.Compress (Bitmap.CompressFormat.Jpeg, 80, ms);
                            // Rewinds the stream so the read below copies the compressed data from
                            // its start.
                            ms.Seek (0, SeekOrigin.Begin);

                            _imageBytes = new byte[ms.Length];
                            ms.Read (_imageBytes, 0, (int)ms.Length);
						} 
					} 
                }
            }
        }

        public int ResourceId { get; set; }

        public byte[] GetBytes()
        {
            // Returns the stored array itself rather than a copy, so changes the caller makes
            // alter this picture.
            return _imageBytes;
        }

        public Bitmap GetBitmap()
        {
            if (_imageBytes == null)
            {
                return null;
            }

            // Each call decodes a new Bitmap from the current bytes. The caller owns that Bitmap.
            Bitmap bmp = BitmapFactory.DecodeByteArray(_imageBytes, 0, _imageBytes.Length);
            return bmp;
        }

        public void SetBytes(byte[] value)
        {
            _imageBytes = value;
        }

        public void Dispose()
        {
        }
    }
}
