using System;

namespace Mobile.ViewModels.MaintenanceMode
{
    /// <summary>
    /// The platform's maintenance window: while one is announced the maintenance screen counts down to its end.
    /// </summary>
    public interface IMaintenanceModeService
    {
        DateTime EndTimeUtc { get; }

        string Message { get; }

        /// <summary>Announces a maintenance window and shows the maintenance screen.</summary>
        void Start(DateTime endTimeUtc, string message);

        /// <summary>Ends the window now; the maintenance screen closes.</summary>
        void End();
    }
}
