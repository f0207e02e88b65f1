/*
 * Gives the settings a storage that answers false and 0 for every key, as a device with nothing
 * stored would. The test expects the status panel to be shown, the quick trade mode to be
 * DoubleTap and market orders to be enabled. So those raw values must not be read as the user's
 * choices.
 */
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ANewDeviceWhoseStorageAnswersFalseAndZeroForMissingKeysShowsTheCodedDefaults()
        {
            var storage = Substitute.For<IPlatformSpecificSettingsStorage>();
            storage.GetBoolean(Arg.Any<string>()).Returns(false);
            storage.GetLong(Arg.Any<string>()).Returns(0L);
            var quickTrade = new QuickTradeSettingsService(storage);

            Assert.True(GeneralSettingsTabViewModel.IsStatusPanelShown(storage));
            Assert.Equal(QuickTradeMode.DoubleTap, quickTrade.Mode);
            Assert.True(quickTrade.IsMarketOrderEnabled);
        }
    }
}
