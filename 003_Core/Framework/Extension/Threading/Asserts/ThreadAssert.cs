namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// Reports (as a developer error in the log) code that runs on the wrong thread.
    /// </summary>
    public static class ThreadAssert
    {
        public static void IsMain()
        {
            MainThreadAssert.Instance.Check();
        }

        public static void IsUI()
        {
            UIThreadAssert.Instance.Check();
        }
    }
}
