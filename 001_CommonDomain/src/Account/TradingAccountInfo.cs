/*
 * Mutable record of the current trading account's details, with change notifications. Most
 * properties are plain setters. Access rights, limited risk, leverage, partner status and trader
 * id raise their own events, but only when the value actually changes. Balance updates are
 * versioned: UpdateBalance ignores versions older than the last applied one. Every applied balance
 * notifies both the listener-based UpdatedEvent and the delegate-based Updated event. Several
 * getters assert that they run on the main thread; their setters do not.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.Performance;
using Common.Domain.Repositories.Countries;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Account
{
	public class TradingAccountInfo : ITradingAccountInfo, INotifyUpdatedEvent
	{
		/// <summary>
		/// Handlers are stored in the performance-assert wrapper, which RaiseUpdated fires after
		/// the listener-based UpdatedEvent.
		/// </summary>
		public event Action Updated
		{
			add { _updatedEventWithPerformanceAssert.Event += value; }
			remove { _updatedEventWithPerformanceAssert.Event -= value; }
		}

		/// <summary>
		/// One event serves two notifications: AccessRights changes call AccessRightsChanged, and
		/// IsLimitedRisk changes call IsLimitedRiskChanged on each listener.
		/// </summary>
		private readonly Event<ITradingAccountInfoAccessRightsAndRiskListener> _accessRightsOrRiskChanged = new Event<ITradingAccountInfoAccessRightsAndRiskListener>();

		private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();

		private readonly EventWithPerformanceAssert _updatedEventWithPerformanceAssert = new EventWithPerformanceAssert("AccountInfo.Updated");

		private Traders.TraderAccessRights _accessRights;

		/// <summary>
		/// Version of the last applied balance. It starts at 0, so the first update with version 0
		/// or greater is applied.
		/// </summary>
		private long _balanceVersion;

		private Symbols.IAsset _depositAsset;

		private long _groupId;

		private bool _isLimitedRisk;

		private bool _isPartner;

		private bool _isSwapFree;

		private long? _legalEntityId;

		private decimal _leverage;

		private long _priceStreamId;

		private long _traderId;

		public bool IsSwapFree
		{
			get
			{
				ThreadAssert.IsMain();
				return _isSwapFree;
			}
			set
			{
				_isSwapFree = value;
			}
		}

		public long GroupId
		{
			get
			{
				ThreadAssert.IsMain();
				return _groupId;
			}
			set
			{
				_groupId = value;
			}
		}

		public long? LegalEntityId
		{
			get
			{
				ThreadAssert.IsMain();
				return _legalEntityId;
			}
			set
			{
				_legalEntityId = value;
			}
		}

		public long PriceStreamId
		{
			get
			{
				ThreadAssert.IsMain();
				return _priceStreamId;
			}
			set
			{
				_priceStreamId = value;
			}
		}

		public long Id
		{
			get
			{
				ThreadAssert.IsMain();
				return _traderId;
			}
			// LoginChanged is raised only when the new trader id differs from the old one, so
			// assigning the same id twice raises it once at most.
			set
			{
				long traderId = _traderId;
				_traderId = value;
				if (_traderId != traderId)
				{
					LoginChanged.Raise();
				}
			}
		}

		public event Action PartnerStatusChanged;

		public event Action LoginChanged;

		public event Action<ITradingAccountInfo, decimal> LeverageChanged;

		public bool? AllowWorseGsl { get; set; }

		public TraderAccessRights AccessRights
		{
			get { return _accessRights; }
			set
			{
				// Equal values return early, so listeners are not notified for assignments that
				// change nothing.
				if (_accessRights == value)
				{
					return;
				}
				_accessRights = value;
				_accessRightsOrRiskChanged.ForEachListener(delegate(ITradingAccountInfoAccessRightsAndRiskListener listen)
				{
					listen.AccessRightsChanged();
				});
			}
		}

		public TotalMarginCalculationType TotalMarginCalculationType { get; set; }

		public LimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy { get; set; }

		public string BrokerName { get; set; }

		/// <summary>
		/// Returns null until SetDepositAsset has been called.
		/// </summary>
		public IAsset GetDepositAssetOrNull()
		{
			return _depositAsset;
		}

		public EnvironmentType Type { get; set; }

		public bool IsDealingDesk { get; set; }

		public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

		public IEvent<ITradingAccountInfoAccessRightsAndRiskListener> AccessRightsOrRiskChanged => _accessRightsOrRiskChanged;

		public decimal Balance { get; private set; }

		public decimal? BonusFromBroker { get; set; }

		public decimal? BonusFromPartner { get; set; }

		public decimal BonusConversionRate { get; set; }

		public BonusConversionType BonusConversionType { get; set; }

		public AccountType TraderAccountType { get; set; }

		public bool IsLimitedRisk
		{
			get { return _isLimitedRisk; }
			set
			{
				if (_isLimitedRisk == value)
				{
					return;
				}
				_isLimitedRisk = value;
				_accessRightsOrRiskChanged.ForEachListener(delegate(ITradingAccountInfoAccessRightsAndRiskListener listen)
				{
					listen.IsLimitedRiskChanged();
				});
			}
		}

		public decimal Leverage
		{
			get { return _leverage; }
			set
			{
				if (_leverage == value)
				{
					return;
				}
				_leverage = value;
				// The handler receives this instance and the new value, so it does not need to
				// read Leverage back.
				LeverageChanged.Raise(this, value);
			}
		}

		public decimal? MaxLeverage { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string Address { get; set; }

		public string City { get; set; }

		public ICountry Country { get; set; }

		public string Email { get; set; }

		public string Phone { get; set; }

		public string ZipCode { get; set; }

		public long Login { get; set; }

		public bool AreStatementsSendByEmail { get; set; }

		public long CurrentTradedVolume { get; set; }

		public long PreviousTradedVolume { get; set; }

		public decimal MarginStopoutLevel { get; set; }

		public bool IsFakeSpreadBetting { get; set; }

		public bool IsPartner
		{
			get { return _isPartner; }
			set
			{
				if (_isPartner == value)
				{
					return;
				}
				_isPartner = value;
				PartnerStatusChanged.Raise();
			}
		}

		public DateTime RegistrationDate { get; set; }

		public void SetDepositAsset(IAsset depositAsset)
		{
			_depositAsset = depositAsset;
		}

		/// <summary>
		/// Only strictly older versions are dropped. With last version 5, version 4 is ignored,
		/// while version 5 or 6 is applied and raises the updates again.
		/// </summary>
		public void UpdateBalance(decimal value, long version)
		{
			if (_balanceVersion > version)
			{
				return;
			}
			SetBalance(value, version);
		}

		public void RaiseUpdated()
		{
			// Listener subscribers run first, then the delegate-based Updated handlers.
			_updatedEvent.ForEachListener(delegate(IUpdatedEventListener l)
			{
				l.OnUpdated();
			});
			_updatedEventWithPerformanceAssert.Raise();
		}

		/// <summary>
		/// Unlike UpdateBalance, this applies unconditionally and can lower the stored version. For
		/// example, after version 5, SetBalance with version 3 lets a later version-4 UpdateBalance
		/// through.
		/// </summary>
		public void SetBalance(decimal value, long version)
		{
			_balanceVersion = version;
			Balance = value;
			RaiseUpdated();
		}
	}
}
