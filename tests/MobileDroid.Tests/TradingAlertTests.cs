/*
 * Checks how stop-loss and take-profit closes turn into notifications. The settings view model and
 * the AlertNotifier share one email-alert repository stub. Its update call writes the new flags
 * back into the same alert objects, so a switch turned off in settings is seen by the notifier. A
 * TradingAlertNotifier listens to a substituted trading service, and each raised PositionClosed
 * event is checked in the panel and on the device.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Promises;
using Common.Domain.PopupNotifications;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.FundsManagementApp.Demo;
using Mobile.ViewModels.Notifications;
using NSubstitute;
using Xunit;

namespace MobileDroid.Tests
{
    public class TradingAlertTests
    {
        [Fact]
        public void AStopLossOrTakeProfitCloseShowsInThePanelAndReachesTheDeviceOnlyWhileItsPushSwitchIsOn()
        {
            // One alert setting each for take-profit and stop-loss hits, both starting with the
            // second flag true.
            var alerts = new[] { new CIdEmailAlert(EmailAlertType.TakeProfitHit, false, true, DateTime.UtcNow), new CIdEmailAlert(EmailAlertType.StopLossHit, false, true, DateTime.UtcNow) };
            var repository = Substitute.For<ICIdEmailAlertRepository>();
            repository.TryGetEmailAlert(Arg.Any<EmailAlertType>(), out Arg.Any<ICIdEmailAlert>())
                .Returns(call => (call[1] = alerts.FirstOrDefault(a => a.NotificationType == (EmailAlertType)call[0])) != null);
            repository.UpdateAsync(Arg.Any<ICIdEmailAlert>(), Arg.Any<bool>(), Arg.Any<bool>(), Arg.Any<IPublicCancellationToken>()).Returns(call =>
            {
                var alert = (ICIdEmailAlert)call[0];
                // Applies the requested flags to the stored alert, so later lookups see the
                // change, and returns an already completed promise.
                alert.Update(new CIdEmailAlert(alert.NotificationType, (bool)call[1], (bool)call[2], DateTime.UtcNow));
                var promise = new Promise<ServerResult>();
                promise.RaiseCompleted(new ServerResult());
                return promise;
            });
            var marginCalls = Substitute.For<ICIdMarginCallRepository>();
            // Margin-call plumbing with no notifications; the settings and notifier need it, but
            // this test raises none.
            marginCalls.Notifications.Returns(new RepositoryItemsCollection<CIdMarginCall>());
            var levels = new MarginCallAlertLevelsProvider();
            var monitor = new MarginCallMonitor(marginCalls, levels, Substitute.For<IAccountCalculatedInfoProvider>(), Substitute.For<ICurrentLinkedAccountProvider>());
            var uiThread = Substitute.For<IUIThreadDispatcher>();
            // Runs dispatched actions at once.
            uiThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>());
            var settings = new TradeAccountNotificationsSettingsViewModel(null, 3000001, Substitute.For<IPlatformSpecificSettingsStorage>(), new AlertsSettingsServices(
                repository, Substitute.For<IEmailAlertNotificationService>(), marginCalls, Substitute.For<IMarginCallNotificationService>(), levels, monitor, uiThread));
            var panel = new NotificationPanelViewModel();
            var device = Substitute.For<IPlatformNotificationService>();
            var trading = Substitute.For<ITradingService>();
            _ = new TradingAlertNotifier(trading, Substitute.For<IDemoFundsService>(), monitor, levels, new AlertNotifier(panel, device, repository,
                Substitute.For<IPlatformSpecificSettingsStorage>(), Substitute.For<IDeviceNotificationsSettingsProvider>(), uiThread, Substitute.For<IBuildConfiguration>()));
            var symbol = Substitute.For<ISymbol>();
            symbol.Name.Returns("EURUSD");
            symbol.Digits.Returns(5);

            ((EmailAlertViewModel)settings.Alerts[1]).IsPushNotificationsEnabled = false;
            trading.Traded += Raise.Event<Action<TradeEvent>>(new TradeEvent(TradeEventKind.PositionClosed, null, null, null,
                new TradeDeal(2, 1, symbol, TradeSide.Buy, 2000, 1.1m, 1.099m, DateTime.UtcNow, DateTime.UtcNow, -2, TradeCloseReason.StopLoss), 2000));
            Assert.True(panel.IsVisible);
            // The panel shows the stop state even though push is off.
            Assert.Equal(PopupNotificationState.Stop, panel.State);
            device.DidNotReceive().Show(Arg.Any<IPlatformNotification>());

            trading.Traded += Raise.Event<Action<TradeEvent>>(new TradeEvent(TradeEventKind.PositionClosed, null, null, null,
                new TradeDeal(4, 3, symbol, TradeSide.Sell, 1000, 1.1m, 1.09m, DateTime.UtcNow, DateTime.UtcNow, 10, TradeCloseReason.TakeProfit), 1000));
            device.Received(1).Show(Arg.Is<IPlatformNotification>(n => n.Title == "EURUSD Take profit"));
        }
    }
}
