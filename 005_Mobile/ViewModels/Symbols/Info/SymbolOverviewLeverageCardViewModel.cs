/*
 * Loads a symbol's dynamic leverage tiers once and turns each into a row with a USD volume range
 * and a 1:N leverage. The ranges chain: each tier starts where the previous tier's volume ended,
 * and a tier with no volume is shown as open-ended. Tiers stays empty until the load ends, then is
 * replaced whole and announced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Symbols.Leverage;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// The symbol's dynamic leverage from the server: a row per tier with its range of volume in USD and its leverage.
    /// </summary>
    public sealed class SymbolOverviewLeverageCardViewModel : ViewModelBase, ISymbolOverviewLeverageCardViewModel
    {
        public SymbolOverviewLeverageCardViewModel(string symbolName, IDynamicLeverageSource leverageSource)
        {
            // The load is not awaited, so the constructor returns at once and the view first binds
            // to the empty list.
            _ = LoadAsync(symbolName, leverageSource);
        }

        public IReadOnlyList<ISymbolDynamicLeverageTierViewModel> Tiers { get; private set; } = Array.Empty<ISymbolDynamicLeverageTierViewModel>();

        private async Task LoadAsync(string symbolName, IDynamicLeverageSource leverageSource)
        {
            IReadOnlyList<DynamicLeverageTier> tiers = await leverageSource.GetTiersAsync(symbolName, PublicCancellationToken.None);
            var rows = new List<ISymbolDynamicLeverageTierViewModel>();
            // Example: volumes 100000, 500000 and none give 0 - 100,000, 100,000 - 500,000 and >
            // 500,000 USD in an en-US culture.
            long from = 0;
            foreach (DynamicLeverageTier tier in tiers)
            {
                string volume = tier.Volume == null
                    ? string.Format(CultureInfo.CurrentCulture, "> {0:N0} USD", from)
                    : string.Format(CultureInfo.CurrentCulture, "{0:N0} - {1:N0} USD", from, tier.Volume);
                rows.Add(new SymbolDynamicLeverageTierViewModel(volume, "1:" + tier.Leverage));
                from = tier.Volume ?? from;
            }

            Tiers = rows;
            RaisePropertyChanged(nameof(Tiers));
        }
    }
}
