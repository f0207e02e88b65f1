/*
 * Groups the five detail cards of a position under the "Details" tab. The cards are fixed at
 * construction, and this class only hands them to the view.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// The position's details as cards.
    /// </summary>
    public sealed class ModifyPositionDetailsTabViewModel : ViewModelBase, ITabViewModel, ITitleProvider
    {
        /// <summary>
        /// PositionCardsViewModel implements all five card interfaces, so one instance can fill
        /// every card.
        /// </summary>
        public ModifyPositionDetailsTabViewModel(
            IPositionDetailsInfoCardViewModel infoCard,
            IPositionDetailsProtectionsCardViewModel protectionsCard,
            IPositionDetailsUnrealizedPnLCardViewModel unrealizedPnLCard,
            IPositionDetailsProfitCardViewModel profitCard,
            IPositionDetailsAdditionalInfoCardViewModel additionalInfoCard)
        {
            InfoCard = infoCard;
            ProtectionsCard = protectionsCard;
            UnrealizedPnLCard = unrealizedPnLCard;
            ProfitCard = profitCard;
            AdditionalInfoCard = additionalInfoCard;
        }

        public string Title => "Details";

        public IPositionDetailsInfoCardViewModel InfoCard { get; }

        public IPositionDetailsProtectionsCardViewModel ProtectionsCard { get; }

        public IPositionDetailsUnrealizedPnLCardViewModel UnrealizedPnLCard { get; }

        public IPositionDetailsProfitCardViewModel ProfitCard { get; }

        public IPositionDetailsAdditionalInfoCardViewModel AdditionalInfoCard { get; }
    }
}
