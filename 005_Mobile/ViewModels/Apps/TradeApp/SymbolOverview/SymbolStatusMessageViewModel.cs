/*
 * Mirrors the trading availability as a closed market notice. It is visible only while trading is
 * inactive and gives the next opening time when that is known. Any availability change re-raises
 * every property.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// Tells, while the symbol's market is closed, when it opens again.
    /// </summary>
    public sealed class SymbolStatusMessageViewModel : ViewModelBase, ISymbolStatusMessageViewModel, IDisposable
    {
        private readonly MarketDepthTradingAvailabilityViewModel _availability;

        public SymbolStatusMessageViewModel(MarketDepthTradingAvailabilityViewModel availability)
        {
            _availability = availability;
            _availability.PropertyChanged += OnAvailabilityChanged;
        }

        public bool IsMessageVisible => !_availability.IsTradingActive;

        /// <summary>
        /// Active trading gives an empty text. In the custom format, the slash and colon are
        /// replaced by the current culture's date and time separators, so the shown date may use
        /// other separators.
        /// </summary>
        public string Message => _availability.IsTradingActive
            ? string.Empty
            : _availability.StartTimeOfNextSession.HasValue
                ? "Market is closed. It opens on " + _availability.StartTimeOfNextSession.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.CurrentCulture) + "."
                : "Market is closed.";

        public void Dispose()
        {
            _availability.PropertyChanged -= OnAvailabilityChanged;
        }

        private void OnAvailabilityChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
