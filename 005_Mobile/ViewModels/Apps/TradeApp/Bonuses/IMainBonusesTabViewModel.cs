namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// The bonuses tab, whose footer shows the totals.
    /// </summary>
    public interface IMainBonusesTabViewModel
    {
        IBonusesPageViewModel BonusesPageViewModel { get; }
    }
}
