/*
 * Checks the account domain pieces by calling them directly with NSubstitute stubs. The areas are
 * balance and rights change notices on TradingAccountInfo, how CreateAccountSettingsFactory picks
 * demo settings by the OAuth flag, sharing status as seen by the signed-in user, version
 * shortening and the account and environment enum conversions. No state is shared between the
 * tests.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.GuiSettings;
using Common.Domain.Listeners;
using Common.Domain.Traders;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.LocalizedStrings;
using NSubstitute;
using Xunit;
using GuiAccountType = Core.GuiSettings.Model.AccountCreation.AccountType;

namespace CommonDomain.Tests
{
    public class AccountTests
    {
        [Fact]
        public void TradingAccountInfoIgnoresOlderBalancesAndRaisesOnlyRealChanges()
        {
            // Both the listener interfaces and the plain C# events are hooked, so each counter
            // checks its own notification path.
            var info = new TradingAccountInfo();
            var listener = Substitute.For<IUpdatedEventListener>();
            var rights = Substitute.For<ITradingAccountInfoAccessRightsAndRiskListener>();
            info.UpdatedEvent.AddListener(listener);
            info.AccessRightsOrRiskChanged.AddListener(rights);
            var updated = 0;
            var leverageChanges = 0;
            info.Updated += () => updated++;
            info.LeverageChanged += (_, __) => leverageChanges++;

            // The second argument orders the updates. 100 at 5 is applied (updated = 1), 50 at 4
            // is older and dropped, and 70 at 5 is applied again (updated = 2). An equal order
            // value is therefore accepted.
            info.UpdateBalance(100, 5);
            info.UpdateBalance(50, 4);
            info.UpdateBalance(70, 5);
            Assert.Equal(70, info.Balance);
            // There is one Updated raise per accepted balance, and the listener must see the same
            // count.
            Assert.Equal(2, updated);
            listener.Received(2).OnUpdated();

            // Assigning the same rights a second time must not raise AccessRightsChanged again.
            // Risk is a separate notice on the same listener.
            info.AccessRights = TraderAccessRights.CloseOnly;
            info.AccessRights = TraderAccessRights.CloseOnly;
            info.IsLimitedRisk = true;
            rights.Received(1).AccessRightsChanged();
            rights.Received(1).IsLimitedRiskChanged();

            // 10 and 10.0m differ only in decimal scale and compare equal, so the second set must
            // not raise LeverageChanged.
            info.Leverage = 10;
            info.Leverage = 10.0m;
            Assert.Equal(1, leverageChanges);
        }

        /// <summary>
        /// Returns a settings stub that always reports ready and hands back the given section.
        /// Passing null stands for a section that holds no data.
        /// </summary>
        private static ICreateAccountGuiSettings<T> Section<T>(T section) where T : Core.GuiSettings.Model.SettingsSection
        {
            var settings = Substitute.For<ICreateAccountGuiSettings<T>>();
            settings.IsReady.Returns(true);
            settings.Section.Returns(section);
            return settings;
        }

        /// <summary>
        /// With OAuth on, the demo types and leverage come from the OAuth section (Hedged, 30).
        /// With OAuth off, they come from the demo section (Netted, 50).
        /// </summary>
        [Theory]
        [InlineData(true, GuiAccountType.Hedged, 30)]
        [InlineData(false, GuiAccountType.Netted, 50)]
        public void CreateAccountSettingsComeFromTheOAuthOrTheDemoSection(bool isBrokerOAuthEnabled, GuiAccountType types, int leverage)
        {
            var build = Substitute.For<IBuildConfiguration>();
            build.IsBrokerOAuthEnabled.Returns(isBrokerOAuthEnabled);
            // The arguments go in this order: demo, live, live currencies, demo currencies, OAuth
            // section, build configuration. The factory is only ready once every section stub is
            // ready.
            var factory = new CreateAccountSettingsFactory(
                Section(new CreateDemoAccountSettingsSection { AllowedAccountTypes = GuiAccountType.Netted, DefaultLeverage = 50 }),
                Section(new CreateLiveAccountSettingsSection { AllowedAccountTypes = GuiAccountType.Both, DefaultLeverage = 200 }),
                Section<LiveDepositCurrenciesSettingsSection>(null),
                Section(new DemoDepositCurrenciesSettingsSection { AllowedDepositCurrencies = new[] { "GBP" } }),
                Section(new BrokerOAuthSettingsSection { InAppDemoAccountAllowedAccountTypes = GuiAccountType.Hedged, InAppDemoAccountDefaultLeverage = 30 }),
                build);
            Assert.True(factory.IsReady);

            var demo = factory.CreateDemoAccountSettings("Broker", "plant");
            Assert.Equal(types, demo.AllowedAccountTypes);
            Assert.Equal(leverage, demo.DefaultLeverage);
            // Demo deposit currencies come from the demo currency section in both cases.
            Assert.Equal(new[] { "GBP" }, demo.DepositCurrencies);

            var live = factory.CreateLiveAccountSettings("Broker", "plant");
            Assert.Equal(GuiAccountType.Both, live.AllowedAccountTypes);
            Assert.Equal(200, live.DefaultLeverage);
            // The live currency section is null, so the live settings carry no currency list.
            Assert.Null(live.DepositCurrencies);
        }

        /// <summary>
        /// A null SharedWith means Unshared. A value equal to the signed-in user's nickname or
        /// email means SharedWithMe, and any other value means SharedByMe.
        /// </summary>
        [Theory]
        [InlineData(null, SharingStatus.Unshared)]
        [InlineData("someone", SharingStatus.SharedByMe)]
        [InlineData("me", SharingStatus.SharedWithMe)]
        [InlineData("me@example.com", SharingStatus.SharedWithMe)]
        public void SharingStatusComparesSharedWithToTheSignedInUser(string sharedWith, SharingStatus expected)
        {
            var users = Substitute.For<ICIdLoggedInUserService>();
            users.LoggedInUser.Returns(new CIdUserProfile { Nickname = "me", Email = "me@example.com" });
            var account = Substitute.For<ICIdTraderAccount>();
            account.SharedWith.Returns(sharedWith);

            Assert.Equal(expected, new SharingStatusDetectionService(users).GetStatus(account));
        }

        /// <summary>
        /// Only the first three dot-separated parts are kept, and empty parts count, so "1..3.4"
        /// gives "1..3". Shorter versions come back unchanged and null passes through.
        /// </summary>
        [Theory]
        [InlineData("1.2.3.4567", "1.2.3")]
        [InlineData("1.2", "1.2")]
        [InlineData("1..3.4", "1..3")]
        [InlineData(null, null)]
        public void ShortVersionKeepsThreeParts(string version, string expected)
        {
            Assert.Equal(expected, new ShortVersionStrategy().GetShortVersion(version));
        }

        [Fact]
        public void AccountAndEnvironmentTypesConvert()
        {
            // Both expands to Hedging first, then Netting. The array compare checks that order.
            Assert.Equal(new[] { AccountArrangementType.Hedging, AccountArrangementType.Netting }, GuiAccountType.Both.ToAccountArrangementTypes().ToArray());
            Assert.Equal(new[] { AccountArrangementType.Netting }, GuiAccountType.Netted.ToAccountArrangementTypes());
            Assert.Equal(MobileStrings.Netting, Common.Domain.Account.AccountType.Netted.ToLocalizedString());
            Assert.Equal(MobileStrings.Live, EnvironmentType.Live.ToLocalizedString());
            // The non-localized forms are fixed strings: capitalised for one, lower case for the
            // other.
            Assert.Equal("Demo", EnvironmentType.Demo.ToNonLocalizedString());
            Assert.Equal("live", EnvironmentType.Live.ToLowercaseNotLocalizedString());
        }
    }
}
