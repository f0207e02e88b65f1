namespace Mobile.Infrastructure.Analytic.AppsFlyer
{
    public interface IAppsFlyerService
    {
        /// <summary>Starts the attribution SDK when the build uses it.</summary>
        void InitializeIfNeeded();
    }
}
