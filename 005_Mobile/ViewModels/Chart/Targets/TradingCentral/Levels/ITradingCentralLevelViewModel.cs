/*
 * Contract of one target level: its raw price, its color, and whether it is a condition or a risk
 * level.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    public interface ITradingCentralLevelViewModel : INotifyPropertyChanged
    {
        double Price { get; }

        TradingCentralLevelColor LevelColor { get; }

        TradingCentralLevelType TradingCentralLevelType { get; }
    }
}
