// Stand-in for android.os.Trace: sections are only marked for a system trace, and none is being recorded here.
namespace Android.OS
{
    public static class Trace
    {
        public static void BeginSection(string sectionName)
        {
        }

        public static void EndSection()
        {
        }
    }
}
