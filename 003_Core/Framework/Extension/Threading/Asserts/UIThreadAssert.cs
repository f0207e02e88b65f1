/*
 * One shared assert for the UI thread, named "UI" in its messages; Initialize hands it a strategy,
 * and calling Initialize again replaces that strategy.
 */
namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// The platform's UI thread.
    /// </summary>
    public sealed class UIThreadAssert : ThreadAssertBase
    {
        private UIThreadAssert()
            : base("UI")
        {
        }

        public static UIThreadAssert Instance { get; } = new UIThreadAssert();

        public static void Initialize(CheckThreadStrategy strategy)
        {
            Instance.SetStrategy(strategy);
        }
    }
}
