/*
 * Hosts the new alert form as a navigable screen. It forwards the form's loading state and initial
 * symbol, and closes itself through the navigation service once the form reports the alert as
 * created. It owns the form and disposes it along with itself.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// The new price alert screen; it closes once the alert is created.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CreateNewAlertViewModel))]
    public sealed class CreateNewAlertViewModel : ViewModelBase, INavigatableViewModel, IDisposable
    {
        private readonly CreateNewAlertContentViewModel _content;
        private readonly INavigationService _navigationService;

        public CreateNewAlertViewModel(CreateNewAlertContentViewModel content, INavigationService navigationService)
        {
            _content = content;
            _navigationService = navigationService;
            _content.AlertCreated += OnAlertCreated;
            // Only IsLoading is relayed, so the screen's own binding updates when loading ends;
            // other form changes reach the view through ContentViewModel.
            _content.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(CreateNewAlertContentViewModel.IsLoading))
                {
                    RaisePropertyChanged(nameof(IsLoading));
                }
            };
        }

        public string AnalyticScreenId => "CreateNewAlert";

        public ICreateNewAlertContentViewModel ContentViewModel => _content;

        public bool IsLoading => _content.IsLoading;

        /// <summary>
        /// Chooses the symbol first offered (before the symbols have loaded).
        /// </summary>
        public string InitialSymbolName
        {
            get => _content.InitialSymbolName;
            // Set it right after creation and before navigating, as the symbol tab does. If the
            // symbols have already loaded, the form selects the symbol at once.
            set => _content.InitialSymbolName = value;
        }

        public void Dispose()
        {
            _content.AlertCreated -= OnAlertCreated;
            _content.Dispose();
        }

        private void OnAlertCreated()
        {
            _navigationService.Close(this);
        }
    }
}
