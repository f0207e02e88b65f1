/*
 * Checks one price alert from end to end. The creation form refuses a zero spot price and sends a
 * valid one to the alert service. Separately, a FiredPriceAlertNotifier built on an AlertNotifier
 * turns a raised PriceAlertTriggered event into a visible panel and a device notification. One
 * substitute serves as both the alert service and the alerts repository, so the form's calls and
 * the raised event use the same object.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Notifications;
using NSubstitute;
using Xunit;

namespace MobileDroid.Tests
{
    public class PriceAlertTests
    {
        [Fact]
        public void ANewAlertNeedsAPriceAndWhenTheMarketReachesItThePanelAndTheDeviceTellOfIt()
        {
            var symbol = Substitute.For<ISymbol>();
            symbol.Name.Returns("EURUSD");
            symbol.Digits.Returns(5);
            var symbols = Substitute.For<IAllWatchlistSymbolRepository>();
            symbols.TryGetSymbolsAsync(Arg.Any<IPublicCancellationToken>()).Returns(Task.FromResult<IReadOnlyCollection<ISymbol>>(new[] { symbol }));
            // A single substitute that implements both interfaces, cast to the repository where
            // the event is needed.
            var alerts = Substitute.For<IPriceAlertService, ICIdPriceAlertsRepository>();
            var accounts = Substitute.For<ICurrentLinkedAccountProvider>();
            var form = new CreateNewAlertContentViewModel(symbols, Substitute.For<ISymbolQuoteSource>(), alerts, accounts,
                Substitute.For<ISharingStatusDetectionService>(), Substitute.For<IAnalyticService>());

            form.SpotPrice = 1.2m;
            // Moving the price from 1.2 to 0 must leave the command disabled, with an error stored
            // under SpotPrice.
            form.SpotPrice = 0;
            Assert.False(form.CreateAlertCommand.CanExecute());
            Assert.NotNull(form.Errors[nameof(form.SpotPrice)]);
            form.SpotPrice = 1.1m;
            form.CreateAlertCommand.Execute();
            // The form sends a bid, greater-or-equal alert at 1.1, with an empty comment and the
            // flag true, exactly once.
            alerts.Received(1).AddPriceAlertAsync("EURUSD", QuoteType.Bid, ConditionType.GreaterOrEqual, 1.1m, string.Empty, true, Arg.Any<IPublicCancellationToken>());

            var panel = new NotificationPanelViewModel();
            var device = Substitute.For<IPlatformNotificationService>();
            var uiThread = Substitute.For<IUIThreadDispatcher>();
            // Runs each dispatched action at once, so the panel and the device are updated before
            // the asserts.
            uiThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>()).Returns(Task.CompletedTask);
            var settings = Substitute.For<ICIdEmailAlertRepository>();
            // Price alert settings exist, with the second flag true; the device notification below
            // depends on these settings.
            settings.TryGetEmailAlert(EmailAlertType.PriceAlert, out Arg.Any<ICIdEmailAlert>())
                .Returns(call => { call[1] = new CIdEmailAlert(EmailAlertType.PriceAlert, false, true, DateTime.UtcNow); return true; });
            // The notifier is discarded after construction and only acts through what it attaches
            // to the repository.
            _ = new FiredPriceAlertNotifier((ICIdPriceAlertsRepository)alerts, new AlertNotifier(panel, device, settings, Substitute.For<IPlatformSpecificSettingsStorage>(),
                Substitute.For<IDeviceNotificationsSettingsProvider>(), uiThread, Substitute.For<IBuildConfiguration>()));

            ((ICIdPriceAlertsRepository)alerts).PriceAlertTriggered += Raise.Event<Action<IPriceAlert>>(
                new PriceAlert(1, "EURUSD", QuoteType.Bid, ConditionType.GreaterOrEqual, 1.1m, string.Empty, true));

            Assert.True(panel.IsVisible);
            Assert.Equal(PopupNotificationState.PriceAlert, panel.State);
            // The device notice starts with the symbol and quote type, and asks for both sound and
            // vibration.
            device.Received(1).Show(Arg.Is<IPlatformNotification>(n => n.Title.StartsWith("EURUSD Bid") && n.IsSoundRequired && n.IsVibrationRequired));
        }
    }
}
