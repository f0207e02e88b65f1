/*
 * Presents one alert as a row. The symbol, condition text and price come straight from the alert,
 * and the alert's Updated event refreshes every bound property at once. The cancel command removes
 * the alert through the service and then records an analytic event. Dispose must be called to
 * detach from the alert.
 */
using System;
using System.Globalization;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// Follows the alert's updates; cancelling deletes it on the server.
    /// </summary>
    public sealed class PriceAlertViewModel : ViewModelBase, IPriceAlertViewModel, IDisposable
    {
        public PriceAlertViewModel(IPriceAlert alert, SymbolState symbolState, bool canEdit, IPriceAlertService priceAlertService,
            IAnalyticService analyticService)
        {
            Alert = alert;
            SymbolStatus = new ValueViewModel<SymbolStatusInfo>(new SymbolStatusInfo(symbolState));
            // Enabled only when the owning list allows editing; the analytic event is tracked only
            // after the removal call returns without throwing.
            CancelPriceAlertCommand = new MobileCommand(async () =>
            {
                await priceAlertService.RemovePriceAlertAsync(alert, PublicCancellationToken.None);
                analyticService.Track(new PriceAlertRemovedAnalyticEvent("Cancel"));
            }, () => canEdit);
            Alert.Updated += OnUpdated;
        }

        public IPriceAlert Alert { get; }

        public string SymbolName => Alert.SymbolName;

        /// <summary>
        /// Example: a Bid alert with GreaterOrEqual reads as the localized bid word followed by "
        /// ≥". Any other quote type counts as ask, and any other condition as ≤.
        /// </summary>
        public string ConditionString =>
            (Alert.QuoteType == QuoteType.Bid ? MobileStrings.Bid : MobileStrings.Ask)
            + (Alert.ConditionType == ConditionType.GreaterOrEqual ? " ≥" : " ≤");

        public string PriceString => Alert.Price.ToString(CultureInfo.CurrentCulture);

        public ValueViewModel<SymbolStatusInfo> SymbolStatus { get; }

        public IMobileCommand CancelPriceAlertCommand { get; }

        public void Dispose()
        {
            Alert.Updated -= OnUpdated;
        }

        private void OnUpdated()
        {
            // An empty property name tells bindings that all properties changed.
            RaisePropertyChanged(string.Empty);
        }
    }
}
