/*
 * Declares photo picking from the library or the camera, with capability flags that callers can
 * check first. Every result carries the image as a Base64 string. Crop and quality settings are
 * passed straight to the implementation. The multi-select call takes a maximum count and returns a
 * list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Framework.Services
{
    /// <summary>
    /// 相册与相机
    /// </summary>
    public interface IMediaPickerService
    {
        bool IsPhotosSupported { get; }

        bool IsCameraAvailable { get; }

        Task<MediaPickerFile> SelectPhotoAsync(bool isCut, int quality);

        Task<MediaPickerFile> TakePhotoAsync(MediaPickerCameraOption option, bool isCut, int quality);

        Task<List<MediaPickerFile>> SelectMorePhoto(int maxSelect, int quality);
    }

    public class MediaPickerFile
    {
        /// <summary>
        /// The image travels as Base64 text rather than as a file path or a stream.
        /// </summary>
        public string Base64Image { get; set; }
    }

    public enum MediaPickerCameraOption
    {
        Back
    }
}
