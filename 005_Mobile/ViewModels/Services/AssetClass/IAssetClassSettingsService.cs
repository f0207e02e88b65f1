using System;
using System.Collections.Generic;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>
    /// The asset classes and the trading mode kept for each: volumes of their symbols shown in lots or in units.
    /// </summary>
    public interface IAssetClassSettingsService
    {
        /// <summary>Raised when an asset class's mode changes.</summary>
        event Action TradingModeChanged;

        IReadOnlyList<string> AssetClasses { get; }

        AssetClassTradingMode GetTradingMode(string assetClass);

        void SetTradingMode(string assetClass, AssetClassTradingMode mode);

        /// <summary>Whether the symbol's volumes show in lots (its asset class's mode is Lots).</summary>
        bool IsInLots(ISymbol symbol);

        /// <summary>The volume in the unit shown for the symbol: lots (the volume over its lot size) or units.</summary>
        decimal ToShownVolume(ISymbol symbol, decimal volume);
    }
}
