/*
 * Describes the current trading account: identity, balance and leverage, owner contact details,
 * margin and bonus settings, and traded volumes. Changes reach callers through several channels:
 * plain events for partner status, login, general updates and leverage, plus the listener-based
 * AccessRightsOrRiskChanged, whose listeners implement
 * ITradingAccountInfoAccessRightsAndRiskListener. INotifyUpdatedEvent is inherited as well.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Events;
using Common.Domain.Equality;
using Common.Domain.Repositories.Countries;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Account
{
    public interface ITradingAccountInfo : INotifyUpdatedEvent
    {
        long Id { get; }
        long Login { get; }
        decimal Balance { get; }
        decimal Leverage { get; }
        bool IsLimitedRisk { get; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from an explicit false.
        /// </summary>
        bool? AllowWorseGsl { get; }

        TraderAccessRights AccessRights { get; }

        bool IsPartner { get; }
        string FirstName { get; }
        string LastName { get; }
        string Address { get; }
        string City { get; }
        ICountry Country { get; }
        string Email { get; }
        string Phone { get; }
        string ZipCode { get; }

        decimal MarginStopoutLevel { get; }

        bool AreStatementsSendByEmail { get; }
        long CurrentTradedVolume { get; }
        long PreviousTradedVolume { get; }
        bool IsSwapFree { get; }
        DateTime RegistrationDate { get; }
        bool IsDealingDesk { get; }
        /// <summary>
        /// Nullable while Leverage is not; treat null as no cap rather than as zero.
        /// </summary>
        decimal? MaxLeverage { get; }
        long PriceStreamId { get; }
        long GroupId { get; }
        long? LegalEntityId { get; }
        bool IsFakeSpreadBetting { get; }
        TotalMarginCalculationType TotalMarginCalculationType { get; }
        LimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy { get; }

        IEvent<ITradingAccountInfoAccessRightsAndRiskListener> AccessRightsOrRiskChanged { get; }

        string BrokerName { get; }

        event Action PartnerStatusChanged;
        event Action LoginChanged;
        event Action Updated;

        /// <summary>
        /// Both bonus sources are nullable, while BonusConversionRate always has a value and is
        /// read together with BonusConversionType.
        /// </summary>
        decimal? BonusFromBroker { get; }
        decimal? BonusFromPartner { get; }
        decimal BonusConversionRate { get; }
        BonusConversionType BonusConversionType { get; }
        EnvironmentType Type { get; }
        AccountType TraderAccountType { get; }

        /// <summary>
        /// Carries the sender and a decimal, unlike the parameterless events above.
        /// </summary>
        event Action<ITradingAccountInfo, decimal> LeverageChanged;

        /// <summary>
        /// Marked obsolete in favour of IDepositAssetProvider, whose DepositAsset has the same
        /// IAsset type and comes with Ready and NotReady events.
        /// </summary>
        [Obsolete("Use IDepositAssetProvider")]
        [SuppressMessage("ReSharper", "UnusedMemberInSuper.Global",
            Justification = "Should be removed together with IAsset")]
        IAsset GetDepositAssetOrNull();
    }
}
