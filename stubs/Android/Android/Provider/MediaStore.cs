// Stand-in for android.provider.MediaStore.
namespace Android.Provider
{
    public static class MediaStore
    {
        public interface IMediaColumns
        {
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
        }

        public static class Downloads
        {
            public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/downloads");
        }
    }
}
