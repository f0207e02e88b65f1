using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// The account's bonus totals, as the balance line and the bonuses tab show them.
    /// </summary>
    public interface IBonusesPageViewModel : INotifyPropertyChanged
    {
        string TotalBonus { get; }

        string ActiveBonus { get; }

        string Converted { get; }

        string Ratio { get; }
    }
}
