using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Services.Trace
{
    /// <summary>
    /// Writes trace sections to the Android system trace.
    /// </summary>
    public class DroidSystemTrace : ISystemTrace
    {
        public void BeginSection(string name)
        {
            Android.OS.Trace.BeginSection(name);
        }

        public void EndSection()
        {
            Android.OS.Trace.EndSection();
        }
    }
}
