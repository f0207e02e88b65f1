/*
 * Detects a trading-account switch. It remembers the last seen login and, each time the repository
 * becomes ready, raises AccountSwitched if the login differs. The first Ready after construction
 * raises nothing unless the repository was already ready at construction, because a switch needs
 * an earlier ready state to compare against.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Account
{
	[Export(typeof(ITradingAccountSwitchedEventSource))]
	public class TradingAccountSwitchedEventSource : ITradingAccountSwitchedEventSource, IDisposable
	{
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

		private bool _hasEverBeenReady;

		private long _lastLogin;

		public event Action AccountSwitched;

		public TradingAccountSwitchedEventSource(ITradingAccountInfoRepository tradingAccountInfoRepository)
		{
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_tradingAccountInfoRepository.Ready += OnRepositoryReady;
			UpdateState();
		}

		private void OnRepositoryReady()
		{
			// The comparison must run before UpdateState overwrites _lastLogin; reversing the
			// order would mean a change is never detected.
			if (_hasEverBeenReady && _lastLogin != _tradingAccountInfoRepository.TradingAccountInfo.Login)
			{
				this.AccountSwitched.Raise();
			}
			UpdateState();
		}

		private void UpdateState()
		{
			// The or-assignment makes the flag sticky, so it stays true even if the repository
			// later reports that it is not ready.
			_hasEverBeenReady |= _tradingAccountInfoRepository.IsReady;
			_lastLogin = _tradingAccountInfoRepository.TradingAccountInfo.Login;
		}

		public void Dispose()
		{
			_tradingAccountInfoRepository.Ready -= OnRepositoryReady;
		}
	}
}
