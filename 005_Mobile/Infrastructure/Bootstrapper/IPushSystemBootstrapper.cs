/*
 * Contract for starting the push-token request at app startup.
 */
namespace Mobile.Infrastructure.Bootstrapper
{
    public interface IPushSystemBootstrapper
    {
        void Start();
    }
}
