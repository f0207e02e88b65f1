using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    public interface ITargetTradeViewModel : INotifyPropertyChanged
    {
    }
}
