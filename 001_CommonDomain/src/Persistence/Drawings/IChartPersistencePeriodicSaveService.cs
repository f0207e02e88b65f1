namespace Common.Domain.Persistence.Drawings
{
    /// <summary>
    /// Saves the chart settings some time after a request; requests in between are merged.
    /// </summary>
    public interface IChartPersistencePeriodicSaveService
    {
        void RequestSettingsSave();
    }
}
