using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>
    /// One chart option of the options screen: ticking it turns the option on for every chart.
    /// </summary>
    public sealed class ChartOptionViewModel : ViewModelBase, IChartOptionViewModel
    {
        private readonly ChartOptionsService _service;
        private readonly ChartOption _option;

        public ChartOptionViewModel(ChartOptionsService service, ChartOption option, string name)
        {
            _service = service;
            _option = option;
            Name = name;
        }

        public string Name { get; }

        public bool IsSelected
        {
            get => _service.Options.HasFlag(_option);
            set => _service.Set(_option, value);
        }

        public void OnOptionsChanged()
        {
            RaisePropertyChanged(nameof(IsSelected));
        }
    }
}
