/*
 * Supplies a deferred exchanger from deposit to USD; its Changed event carries an IDeferExchanger,
 * and the provider is disposable.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Assets.DepositAsset
{
	public interface IDepositToUsdExchangerProvider : IReadyStatusProvider, IDisposable
	{
		IDeferExchanger Value { get; }
		public event Action<IDeferExchanger> Changed;
	}
}
