// Stand-in for Android.Graphics.Bitmap and BitmapFactory (Mono.Android). A decoded bitmap keeps the image file it came
// from and the size read from its header (PNG, JPEG, GIF, BMP); pixels are only held for bitmaps drawn here (a
// signature), which compress to a real PNG. A decoded image is not re-encoded: compressing it, scaled or not, writes
// the original file.
using System;
using System.IO;
using System.IO.Compression;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        #region Fields

        readonly byte[] _encoded;
        readonly int[] _pixels;

        #endregion

        #region Constructors

        internal Bitmap(int width, int height, byte[] encoded, int[] pixels)
        {
            Width = width;
            Height = height;
            _encoded = encoded;
            _pixels = pixels;
        }

        #endregion

        #region State

        public int Width { get; }

        public int Height { get; }

        #endregion

        #region Methods

        /// <summary>
        /// The filter argument is ignored: pixels are always taken nearest-neighbour, where Android
        /// filters bilinearly when it is true.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (src._pixels == null)
            {
                return new Bitmap(dstWidth, dstHeight, src._encoded, null);
            }
            var pixels = new int[dstWidth * dstHeight];
            for (int y = 0; y < dstHeight; y++)
            {
                for (int x = 0; x < dstWidth; x++)
                {
                    pixels[y * dstWidth + x] = src._pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
                }
            }
            return new Bitmap(dstWidth, dstHeight, null, pixels);
        }

        /// <summary>
        /// Format and quality are ignored: drawn pixels always give PNG, even when Jpeg is asked,
        /// which Android would honour.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var bytes = _pixels != null ? EncodePng(Width, Height, _pixels) : _encoded;
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        public override string ToString()
        {
            return "bitmap " + Width + "x" + Height;
        }

        #endregion

        #region PNG

        static byte[] EncodePng(int width, int height, int[] argb)
        {
            var raw = new byte[height * (width * 4 + 1)];
            int offset = 0;
            for (int y = 0; y < height; y++)
            {
                raw[offset++] = 0;
                for (int x = 0; x < width; x++)
                {
                    int pixel = argb[y * width + x];
                    raw[offset++] = (byte)(pixel >> 16);
                    raw[offset++] = (byte)(pixel >> 8);
                    raw[offset++] = (byte)pixel;
                    raw[offset++] = (byte)(pixel >> 24);
                }
            }
            byte[] compressed;
            using (var packed = new MemoryStream())
            {
                using (var zlib = new ZLibStream(packed, CompressionLevel.Optimal, true))
                {
                    zlib.Write(raw, 0, raw.Length);
                }
                compressed = packed.ToArray();
            }
            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                var header = new byte[13];
                WriteBigEndian(header, 0, width);
                WriteBigEndian(header, 4, height);
                header[8] = 8;
                header[9] = 6;
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        static void WriteChunk(Stream png, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            WriteBigEndian(chunk, 0, data.Length);
            for (int i = 0; i < 4; i++)
            {
                chunk[4 + i] = (byte)type[i];
            }
            Buffer.BlockCopy(data, 0, chunk, 8, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < data.Length + 8; i++)
            {
                crc ^= chunk[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            WriteBigEndian(chunk, data.Length + 8, (int)~crc);
            png.Write(chunk, 0, chunk.Length);
        }

        static void WriteBigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        #endregion

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1
        }
    }

    public static class BitmapFactory
    {
        /// <summary>A bitmap of the image in the bytes, or null when they are no image (as Android answers).</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var bytes = new byte[length];
            Buffer.BlockCopy(data, offset, bytes, 0, length);
            int width, height;
            // Only PNG, GIF, BMP and JPEG headers are read; other formats Android decodes, such as
            // WebP, give null here.
            if (!ReadSize(bytes, out width, out height) || width <= 0 || height <= 0)
            {
                return null;
            }
            return new Bitmap(width, height, bytes, null);
        }

        static bool ReadSize(byte[] b, out int width, out int height)
        {
            width = height = 0;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                width = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                height = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
                return true;
            }
            if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
            {
                width = b[6] | (b[7] << 8);
                height = b[8] | (b[9] << 8);
                return true;
            }
            if (b.Length >= 26 && b[0] == 'B' && b[1] == 'M')
            {
                width = BitConverter.ToInt32(b, 18);
                height = Math.Abs(BitConverter.ToInt32(b, 22));
                return true;
            }
            if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < b.Length && b[i] == 0xFF)
                {
                    int marker = b[i + 1];
                    int segment = (b[i + 2] << 8) | b[i + 3];
                    bool frame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                    if (frame)
                    {
                        height = (b[i + 5] << 8) | b[i + 6];
                        width = (b[i + 7] << 8) | b[i + 8];
                        return true;
                    }
                    i += 2 + segment;
                }
            }
            return false;
        }
    }
}
