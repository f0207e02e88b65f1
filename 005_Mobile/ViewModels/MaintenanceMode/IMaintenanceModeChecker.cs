namespace Mobile.ViewModels.MaintenanceMode
{
    public interface IMaintenanceModeChecker
    {
        /// <summary>Starts reading the maintenance state, at once and then at intervals.</summary>
        void Start();
    }
}
