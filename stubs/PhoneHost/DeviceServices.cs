// Stand-in phone (not the app): the device services a phone's platform code would give the app. Each
// prints what a user would see or computes its answer from its input; none talks to real hardware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Framework.Services;
using TELREVO.Model;
using TELREVO.Services;

namespace PhoneHost
{
    class ProgressHUD : IProgressHUD
    {
        readonly Action<string> print;
        public ProgressHUD(Action<string> print) => this.print = print;

        public void show(string message) => print(("[hud] show " + message).TrimEnd());
        public void show(string message, float progress) => print($"[hud] show {message} ({progress}/100)");
        public void dismiss() => print("[hud] dismiss");
        /// <summary>
        /// The isShort argument is ignored here, so every toast prints the same way, whereas a real
        /// toast stays up for a shorter or a longer time.
        /// </summary>
        public void showToast(string message, bool isShort) => print("[toast] " + message);
    }

    /// <summary>Screen of the given size in device units, 160 units to the inch.</summary>
    class DisplayService : IDisplayService
    {
        const double UnitsPerInch = 160;
        readonly double width, height;

        public DisplayService(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double ScreenWidthInches() => width / UnitsPerInch;
        public double ScreenHeightInches() => height / UnitsPerInch;
        public double WidthRequestInInches(double inches) => inches * UnitsPerInch;
        public double HeightRequestInInches(double inches) => inches * UnitsPerInch;
    }

    class DeviceInfoServices : IDeviceInfoServices
    {
        readonly string version;
        readonly Action<string> print;

        public DeviceInfoServices(string version, Action<string> print)
        {
            this.version = version;
            this.print = print;
        }

        public AppVersion CurrentVersion() => new AppVersion { Version = version };

        public bool OpenUrl(string url)
        {
            bool valid = Uri.IsWellFormedUriString(url, UriKind.Absolute);
            print(valid ? "[open url] " + url : "[open url] cannot open " + url);
            return valid;
        }
    }

    /// <summary>The Android back key: the phone's "back" command calls the handler the app set last.</summary>
    class BackKey : IAndroidBackPressedServices
    {
        public Action<bool> Handler { get; private set; }

        public void OnBackPressed(Action<bool> callback) => Handler = callback;
    }

    class StatusBar : IIosOnlyServices
    {
        readonly Action<string> print;
        public StatusBar(Action<string> print) => this.print = print;

        public void StatusBarLightStyle(bool light) => print("[status bar] " + (light ? "light" : "dark") + " text");
    }

    /// <summary>Photo library and camera: the image files of a folder, taken in turn, as base64.</summary>
    class MediaPicker : IMediaPickerService
    {
        readonly List<string> images;
        readonly Action<string> print;
        int next;

        public MediaPicker(string folder, Action<string> print)
        {
            this.print = print;
            images = folder == null || !Directory.Exists(folder) ? new List<string>()
                : Directory.GetFiles(folder).Where(f => new[] { ".png", ".jpg", ".jpeg" }.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f).ToList();
        }

        public bool IsPhotosSupported => images.Count > 0;
        public bool IsCameraAvailable => images.Count > 0;

        /// <summary>
        /// Instead of letting the user pick, each call hands out the next file of the folder in
        /// name order and wraps round after the last one; isCut and quality are ignored, so the
        /// image comes back unchanged.
        /// </summary>
        public Task<MediaPickerFile> SelectPhotoAsync(bool isCut, int quality) => Task.FromResult(Take("photo library"));

        /// <summary>
        /// No picture is taken: the camera option only labels the printed line, and the next folder
        /// file is returned just as for the photo library.
        /// </summary>
        public Task<MediaPickerFile> TakePhotoAsync(MediaPickerCameraOption option, bool isCut, int quality) => Task.FromResult(Take(option + " camera"));

        public Task<List<MediaPickerFile>> SelectMorePhoto(int maxSelect, int quality)
        {
            var files = Enumerable.Range(0, Math.Min(maxSelect, images.Count)).Select(i => Take("photo library")).ToList();
            return Task.FromResult(files);
        }

        MediaPickerFile Take(string source)
        {
            string path = images[next++ % images.Count];
            print($"[{source}] {Path.GetFileName(path)}");
            return new MediaPickerFile { Base64Image = Convert.ToBase64String(File.ReadAllBytes(path)) };
        }
    }

    /// <summary>Records silence into a real 8 kHz 16-bit mono WAV file as long as the recording lasted.</summary>
    class Recorder : IRecordServices
    {
        const int BytesPerSecond = 8000 * 2;
        readonly string folder;
        readonly Action<string> print;
        DateTime? started;

        public Recorder(string folder, Action<string> print)
        {
            this.folder = folder;
            this.print = print;
        }

        public void StartRecord(Action<BaseResultModel> callback)
        {
            started = DateTime.UtcNow;
            print("[recorder] recording");
            callback(BaseResultModel.Success("开始录音"));
        }

        public void StopRecord(Action<BaseResultModel> callback)
        {
            if (started == null)
            {
                callback(BaseResultModel.Failed("没有在录音"));
                return;
            }
            int length = (int)((DateTime.UtcNow - started.Value).TotalSeconds * BytesPerSecond) & ~1;
            started = null;
            string path = Path.Combine(folder, "record_" + DateTime.UtcNow.Ticks + ".wav");
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write("RIFF".ToCharArray()); writer.Write(36 + length); writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16); writer.Write((short)1); writer.Write((short)1); writer.Write(8000); writer.Write(BytesPerSecond);
                writer.Write((short)2); writer.Write((short)16); writer.Write("data".ToCharArray()); writer.Write(length);
                writer.Write(new byte[length]);
            }
            print($"[recorder] saved {Path.GetFileName(path)} ({length / (double)BytesPerSecond:0.0} s)");
            callback(BaseResultModel.Success("录音结束", path));
        }

        /// <summary>
        /// Nothing is played and the callback comes at once; the length printed is the file size
        /// less the 44-byte WAV header, divided by 16000 bytes a second.
        /// </summary>
        public void Play(string path, Action<BaseResultModel> callback)
        {
            if (!File.Exists(path))
            {
                callback(BaseResultModel.Failed("录音文件不存在"));
                return;
            }
            long length = new FileInfo(path).Length - 44;
            print($"[recorder] playing {Path.GetFileName(path)} ({length / (double)BytesPerSecond:0.0} s)");
            callback(BaseResultModel.Success("播放完成", path));
        }
    }
}
