using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.MvxConfiguration
{
    /// <summary>
    /// Completes once the MvvmCross setup has finished, so bindings can be made.
    /// </summary>
    public interface IMvxInitializationTask
    {
        Task Instance { get; }

        bool TrySetCompleted();
    }
}
