using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    /// <summary>
    /// The clouds of the Ichimoku indicators on the main panel, one entry per indicator.
    /// </summary>
    public interface ICloudsOfIchimokusViewModel
    {
        ObservableCollection<IIchimokuCloudsViewModel> Collection { get; }
    }
}
