/*
 * Packs the plant id, trader login, environment and deposit currency used for conversion-rate work
 * into one immutable value. Extension methods fill it from either a trader account or a strategy
 * provider's details.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Exceptions;

namespace Common.Domain.Copy.Conversions
{
    public readonly struct ConversionRateDepositInfo
    {
        public string PlantId { get; }
        public long TraderLogin { get; }
        public string Environment { get; }
        public string Currency { get; }

        /// <summary>
        /// default(ConversionRateDepositInfo) still exists for a struct and has null strings and a
        /// login of 0.
        /// </summary>
        public ConversionRateDepositInfo(string plantId, long traderLogin, string environment, string currency)
        {
            PlantId = plantId;
            TraderLogin = traderLogin;
            Environment = environment;
            Currency = currency;
        }
    }

    public static class ConversionRateDepositInfoExtensions
    {
        public static ConversionRateDepositInfo ToConversionRateDepositInfo(this ICIdTraderAccount traderAccount)
        {
            return new ConversionRateDepositInfo(traderAccount.PlantId, traderAccount.TraderLogin, traderAccount.Environment, traderAccount.DepositCurrency);
        }

        /// <summary>
        /// Strategy-side counterpart with the same field mapping, read from the provider's Details
        /// after they pass through NotNull.
        /// </summary>
        public static ConversionRateDepositInfo ToConversionRateDepositInfo(this IStrategyProvider strategyProvider)
        {
            var details = strategyProvider.Details.NotNull();

            return new ConversionRateDepositInfo(details.PlantId, details.TraderLogin, details.Environment, details.DepositCurrency);
        }
    }
}
