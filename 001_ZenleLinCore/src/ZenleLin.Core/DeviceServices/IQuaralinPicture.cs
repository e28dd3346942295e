/*
 * A disposable picture that is loaded from a stream or raw bytes, resized within maximum bounds,
 * and read back as bytes.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
    public interface IQuaralinPicture : IDisposable
    {
        Task<Boolean> CreateFromStream(Stream stream);

        void Resize(float maxX, float maxY);

        Byte[] GetBytes();

        void SetBytes(Byte[] bytes);
    }
}
