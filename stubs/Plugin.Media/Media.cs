// Stand-in for the Plugin.Media package: the camera. A host names the image file the camera
// "takes" in CrossMedia.PhotoPath; with no file named (or none there) the user has cancelled and
// TakePhotoAsync gives null, as the plugin does.
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
    }

    public class MediaFile
    {
        readonly byte[] photo;

        public MediaFile(byte[] photo)
        {
            this.photo = photo;
        }

        /// <summary>
        /// The photo's bytes as the file holds them: the stand-in applies no EXIF orientation.
        /// </summary>
        public Stream GetStreamWithImageRotatedForExternalStorage() => new MemoryStream(photo, false);
    }

    public interface IMedia
    {
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();

        /// <summary>The image file the camera returns; null for no photo.</summary>
        public static string PhotoPath { get; set; }
    }

    public class MediaImplementation : IMedia
    {
        public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var path = CrossMedia.PhotoPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            return new MediaFile(await File.ReadAllBytesAsync(path));
        }
    }
}
