/*
 * Converts an amount through Exchange, with CanExchange to check first and a Changed event.
 */
using System;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Assets.DepositAsset
{
	public interface IFluidOnBoardingDepositToUsdExchangerDecorator : IDisposable
	{
		bool CanExchange { get; }

		decimal Exchange(decimal amount);

		public event Action Changed;
	}
}
