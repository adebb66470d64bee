// Stand-in for Android's storage (Android.OS.Environment, Java.IO.File) and the camera and gallery behind
// XLabs' Android MediaPicker (no Android here). The phone's storage is a folder: THERMOVIEW_DEVICE
// (default ~/.thermoview-device), read on each call. THERMOVIEW_CAMERA names the picture the camera takes;
// unset or empty, the camera is cancelled. The gallery is DEVICE/sdcard/Pictures; its pick is its newest picture.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Java.IO
{
    public class File
    {
        private readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        public string AbsolutePath => System.IO.Path.GetFullPath(path);
    }
}

namespace Android.OS
{
    public static class Environment
    {
        /// <summary>The stand-in phone's folder: THERMOVIEW_DEVICE, else ~/.thermoview-device.</summary>
        internal static string DeviceDirectory
        {
            get
            {
                var device = System.Environment.GetEnvironmentVariable("THERMOVIEW_DEVICE");
                return string.IsNullOrEmpty(device)
                    ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".thermoview-device")
                    : device;
            }
        }

        /// <summary>DEVICE/sdcard, made when missing as a phone always has it.</summary>
        public static Java.IO.File ExternalStorageDirectory => DeviceFolder("sdcard");

        /// <summary>DEVICE/data, made when missing.</summary>
        public static Java.IO.File DataDirectory => DeviceFolder("data");

        private static Java.IO.File DeviceFolder(string name)
        {
            var path = Path.Combine(DeviceDirectory, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}

namespace XLabs.Platform.Services.Media
{
    public class MediaPicker : IMediaPicker
    {
        private static string Gallery()
        {
            var gallery = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Pictures");
            Directory.CreateDirectory(gallery);
            return gallery;
        }

        private static MediaFile Open(string path) => new MediaFile(path, () => File.OpenRead(path));

        /// <summary>The camera takes THERMOVIEW_CAMERA's picture and saves it into the gallery; unset, it is cancelled.</summary>
        public Task<MediaFile> TakePhotoAsync(CameraMediaStorageOptions options)
        {
            var camera = System.Environment.GetEnvironmentVariable("THERMOVIEW_CAMERA");
            if (string.IsNullOrEmpty(camera))
                return Task.FromCanceled<MediaFile>(new CancellationToken(true));
            return Task.Run(() =>
            {
                var path = Path.Combine(Gallery(), "IMG_" + DateTime.Now.Ticks + Path.GetExtension(camera));
                File.Copy(camera, path);
                // A copy keeps its source's time; the photo is new.
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
                return Open(path);
            });
        }

        /// <summary>The gallery's newest picture; an empty gallery fails.</summary>
        public Task<MediaFile> SelectPhotoAsync(CameraMediaStorageOptions options)
        {
            var newest = new DirectoryInfo(Gallery()).GetFiles().OrderByDescending(file => file.LastWriteTimeUtc).FirstOrDefault();
            return newest == null
                ? Task.FromException<MediaFile>(new InvalidOperationException("No picture was picked: the gallery is empty."))
                : Task.FromResult(Open(newest.FullName));
        }
    }
}
