/*
 * Builds the details page of one position from its list row. The constructor makes two private
 * cards once, and each turns the row's values into display strings with the current culture at
 * that moment, so nothing on the page changes later. The info card holds identity, size and times.
 * The P&L card holds the gross profit, each charge and their sum.
 */
using System.Globalization;
using Common.Domain.Copy.StrategyProviders.Trading;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.Info;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.UnrealizedProfitAndLoss;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
    /// <summary>
    /// One open position of a strategy: what the list row knows of it, laid out on two cards; the net P&amp;L is the gross
    /// one with its swap and commissions (charges are negative).
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CIdPositionDetailsPageViewModel))]
    public sealed class CIdPositionDetailsPageViewModel : ViewModelBase, ICIdPositionDetailsPageViewModel
    {
        public CIdPositionDetailsPageViewModel(ICIdPositionViewModel position)
        {
            InfoCardViewModel = new InfoCard(position);
            UnrealizedProfitAndLossViewModel = new PnLCard(position);
        }

        public string AnalyticScreenId => "CopyStrategyPositionDetails";

        /// <summary>
        /// Always false: everything shown is already in the row, so the page never waits for data.
        /// </summary>
        public bool IsLoading => false;

        public ICIdPositionDetailsInfoCardViewModel InfoCardViewModel { get; }

        public ICIdPositionDetailsUnrealizedPnLViewModel UnrealizedProfitAndLossViewModel { get; }

        private sealed class InfoCard : ViewModelBase, ICIdPositionDetailsInfoCardViewModel
        {
            public InfoCard(ICIdPositionViewModel position)
            {
                SymbolName = position.SymbolName;
                // For example, 1.234 is shown as "1.23" and 2 as "2", because the custom format
                // drops trailing zeros.
                CurrentQuantity = position.Volume.ToString("0.##", CultureInfo.CurrentCulture);
                // The fixed pattern means the hour-minute and day-month-year order does not follow
                // the culture.
                CreatedTime = position.OpenDateTime.ToString("HH:mm dd.MM.yyyy", CultureInfo.CurrentCulture);
                EntryPrice = position.EntryPrice.ToString(CultureInfo.CurrentCulture);
                // This is the enum member's name as text, not a localized string.
                CurrentDirection = position.TradeSide.ToString();
                PositionId = position.Position.Id.ToString(CultureInfo.CurrentCulture);
            }

            public string PositionId { get; }

            public string SymbolTitle => MobileStrings.Symbol;

            public string SymbolName { get; }

            public string CurrentQuantityTitle => MobileStrings.Quantity;

            public string CurrentQuantity { get; }

            public string CreatedTime { get; }

            public string EntryPrice { get; }

            public string CurrentDirection { get; }

            /// <summary>
            /// No modification time is known here, so the open time is shown for both.
            /// </summary>
            public string LastModifiedTime => CreatedTime;
        }

        private sealed class PnLCard : ViewModelBase, ICIdPositionDetailsUnrealizedPnLViewModel
        {
            public PnLCard(ICIdPositionViewModel position)
            {
                StrategyProviderPosition p = position.Position;
                GrossProfit = Format(p.Profit);
                Swap = Format(p.Swap);
                BrokerCommission = Format(p.Commission);
                FollowerCommission = Format(p.MirroringCommission);
                PartnerCommission = Format(p.PartnerCommission);
                // This is the same sum as the row's Profit. For example, gross 120, swap -1.5,
                // commission -3, copier fee -10 and partner fee -0.5 give "105.00". The sum is
                // taken before rounding, so it can differ by a cent from adding up the shown
                // parts.
                NetProfit = Format(p.Profit + p.Swap + p.Commission + p.MirroringCommission + p.PartnerCommission);
            }

            public string UnrealizedSwapsTitle => "Swaps";

            public string Swap { get; }

            public string BrokerCommission { get; }

            public string FollowerCommission { get; }

            public string PartnerCommission { get; }

            public string GrossProfit { get; }

            public string NetProfit { get; }

            /// <summary>
            /// N2 gives two decimals and culture group separators, for example 1234.5 becomes
            /// "1,234.50" under an English culture.
            /// </summary>
            private static string Format(decimal value) => value.ToString("N2", CultureInfo.CurrentCulture);
        }
    }
}
