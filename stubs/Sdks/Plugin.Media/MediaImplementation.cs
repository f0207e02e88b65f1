// Stand-in for Plugin.Media's Android picker: no camera or gallery here, so nothing is ever chosen.
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Sdks;

namespace Plugin.Media
{
    public sealed class MediaImplementation : IMedia
    {
        public bool IsCameraAvailable => false;

        public bool IsTakePhotoSupported => true;

        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => NothingChosen("take photo");

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => NothingChosen("pick photo");

        private static Task<MediaFile> NothingChosen(string picker)
        {
            SdkLog.Write("Media", $"{picker}: nothing chosen");
            // No picker opens; null is what Plugin.Media returns when the user cancels.
            return Task.FromResult<MediaFile>(null);
        }
    }
}
