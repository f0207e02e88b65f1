using System.Collections.Generic;

namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>
    /// The asset classes and the trading mode kept for each.
    /// </summary>
    public interface IAssetClassSettingsService
    {
        IReadOnlyList<string> AssetClasses { get; }

        AssetClassTradingMode GetTradingMode(string assetClass);

        void SetTradingMode(string assetClass, AssetClassTradingMode mode);
    }
}
