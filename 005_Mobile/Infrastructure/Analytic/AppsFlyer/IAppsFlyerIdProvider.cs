namespace Mobile.Infrastructure.Analytic.AppsFlyer
{
    public interface IAppsFlyerIdProvider
    {
        /// <summary>The attribution id of this install; null when AppsFlyer is not the build's attribution system.</summary>
        string Get();
    }
}
