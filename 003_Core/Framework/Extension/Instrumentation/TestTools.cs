namespace Core.Framework.Extension.Instrumentation
{
    /// <summary>
    /// Whether this build offers the test tools (performance, memory and log screens).
    /// </summary>
    public static class TestTools
    {
        public static bool AreEnabled { get; private set; }

        public static void Initialize(bool areEnabled)
        {
            AreEnabled = areEnabled;
        }
    }
}
