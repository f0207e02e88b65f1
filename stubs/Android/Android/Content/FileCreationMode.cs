// Stand-in for android.content.Context MODE_* values.

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768
    }
}
