// Stand-in for android.provider.OpenableColumns.
namespace Android.Provider
{
    public static class OpenableColumns
    {
        public const string DisplayName = "_display_name";
    }
}
