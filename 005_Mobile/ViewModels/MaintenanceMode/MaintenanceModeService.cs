/*
 * Holds the current maintenance end time and message. Start stores both and opens the maintenance
 * screen. End moves the end time to now, so every check of an end time still ahead reads false.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.MaintenanceMode
{
    [Export(typeof(IMaintenanceModeService))]
    public sealed class MaintenanceModeService : IMaintenanceModeService
    {
        private readonly INavigationService _navigationService;

        public MaintenanceModeService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public DateTime EndTimeUtc { get; private set; }

        public string Message { get; private set; }

        public void Start(DateTime endTimeUtc, string message)
        {
            EndTimeUtc = endTimeUtc;
            Message = message;
            _navigationService.Navigate<MaintenanceModeViewModel>();
        }

        public void End()
        {
            // Message keeps its old value; only the end time changes.
            EndTimeUtc = DateTime.UtcNow;
        }
    }
}
