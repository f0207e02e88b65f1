namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// A screen's name in analytics.
    /// </summary>
    public interface IAnalyticIdProvider
    {
        string AnalyticScreenId { get; }
    }
}
