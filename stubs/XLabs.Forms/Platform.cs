// Stand-in for XLabs.Platform (not served by any package registry here): the device, media and
// application interfaces that the app and its Android head call. The Android stand-in implements them.
using System;
using System.IO;
using System.Threading.Tasks;

namespace XLabs.Platform.Mvvm
{
    public interface IXFormsApp
    {
    }

    public interface IXFormsApp<T> : IXFormsApp
    {
        T AppContext { get; set; }
    }
}

namespace XLabs.Platform.Services
{
    public interface IBluetoothHub
    {
        bool Enabled { get; }
    }
}

namespace XLabs.Platform.Services.Media
{
    public enum CameraDevice
    {
        Rear,
        Front
    }

    public class CameraMediaStorageOptions
    {
        public CameraDevice DefaultCamera { get; set; }
        public int? MaxPixelDimension { get; set; }
        public bool SaveMediaOnCapture { get; set; }
    }

    public class MediaFile
    {
        private readonly Func<Stream> streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            this.streamGetter = streamGetter;
        }

        public string Path { get; }

        /// <summary>A new stream over the file on each read.</summary>
        public Stream Source => streamGetter();
    }

    public interface IMediaPicker
    {
        Task<MediaFile> TakePhotoAsync(CameraMediaStorageOptions options);
        Task<MediaFile> SelectPhotoAsync(CameraMediaStorageOptions options);
    }
}

namespace XLabs.Platform.Device
{
    public interface IDevice
    {
        XLabs.Platform.Services.IBluetoothHub BluetoothHub { get; }
        XLabs.Platform.Services.Media.IMediaPicker MediaPicker { get; }
    }
}
