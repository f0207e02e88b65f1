using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    public interface IBbspNeutralPricesViewModel : INotifyPropertyChanged
    {
        string ResistPrice { get; }

        string SupportPrice { get; }
    }
}
