/*
 * Stores a trading mode for each asset class in platform settings and converts volumes for
 * display. Each mode sits under its own key, the prefix plus the class name, and a missing key
 * reads as Lots. Every set raises TradingModeChanged, even when the value is unchanged.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.ViewModels.Services.AssetClass
{
    [Export(typeof(IAssetClassSettingsService))]
    public sealed class AssetClassSettingsService : IAssetClassSettingsService
    {
        private const string Prefix = "AssetClassTradingMode.";
        private readonly IPlatformSpecificSettingsStorage _storage;

        public AssetClassSettingsService(IPlatformSpecificSettingsStorage storage)
        {
            _storage = storage;
        }

        public event Action TradingModeChanged;

        public IReadOnlyList<string> AssetClasses { get; } = new[] { "Forex", "Metals", "Indices", "Commodities", "Crypto", "Stocks" };

        public AssetClassTradingMode GetTradingMode(string assetClass)
        {
            // Example: with nothing stored under "AssetClassTradingMode.Forex" this returns Lots;
            // any stored number is cast back without a range check.
            return (AssetClassTradingMode)(_storage.GetLong(Prefix + assetClass) ?? (long)AssetClassTradingMode.Lots);
        }

        public void SetTradingMode(string assetClass, AssetClassTradingMode mode)
        {
            _storage.SetLong(Prefix + assetClass, (long)mode);
            TradingModeChanged?.Invoke();
        }

        public bool IsInLots(ISymbol symbol)
        {
            // The LotSize check also keeps ToShownVolume from dividing by zero.
            return symbol.LotSize > 0 && GetTradingMode(symbol.AssetClass) == AssetClassTradingMode.Lots;
        }

        public decimal ToShownVolume(ISymbol symbol, decimal volume)
        {
            // Example: a lot size of 100000 and a volume of 250000 in lots mode give 2.5;
            // otherwise the volume is returned as is.
            return IsInLots(symbol) ? volume / symbol.LotSize : volume;
        }
    }
}
