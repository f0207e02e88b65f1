/*
 * Builds a label from environment and login. For example, a live account with login 12345 gives
 * the localized Live text, a space, then 12345.
 */
using System;

namespace Common.Domain.Account
{
	public static class TradingAccountInfoExtensions
	{
		public static string ToLocalizedString(this ITradingAccountInfo tradingAccountInfo)
		{
			return $"{tradingAccountInfo.Type.ToLocalizedString()} {tradingAccountInfo.Login}";
		}
	}
}
