namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// The app's main (domain) thread, where the main thread executor runs its work.
    /// </summary>
    public sealed class MainThreadAssert : ThreadAssertBase
    {
        private MainThreadAssert()
            : base("main")
        {
        }

        public static MainThreadAssert Instance { get; } = new MainThreadAssert();

        public static void Initialize(CheckThreadStrategy strategy)
        {
            Instance.SetStrategy(strategy);
        }
    }
}
