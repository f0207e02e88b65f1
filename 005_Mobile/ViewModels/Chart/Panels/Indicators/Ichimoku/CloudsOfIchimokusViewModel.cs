using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    /// <summary>The clouds of the Ichimoku indicators on the main panel.</summary>
    public sealed class CloudsOfIchimokusViewModel : ICloudsOfIchimokusViewModel
    {
        public ObservableCollection<IIchimokuCloudsViewModel> Collection { get; } = new ObservableCollection<IIchimokuCloudsViewModel>();
    }
}
