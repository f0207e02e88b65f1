/*
 * Backs the chart options screen by building one option view model per chart option over a shared
 * ChartOptionsService and serving as its own option list. Any PropertyChanged from the service,
 * whatever property it names, makes every option refresh through OnOptionsChanged. The service
 * keeps this instance referenced through that subscription until Dispose removes it, so Dispose
 * must be called when the screen goes away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>
    /// The chart options screen: the ask and bid lines, the grid and the indicator grid lines, each turned on or off.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ChartOptionsPageViewModel))]
    public sealed class ChartOptionsPageViewModel : ViewModelBase, IChartOptionsPageViewModel, IChartOptionListViewModel, IDisposable
    {
        private readonly ChartOptionsService _service;
        private readonly ChartOptionViewModel[] _options;

        public ChartOptionsPageViewModel(ChartOptionsService service)
        {
            _service = service;
            // OptionsList returns this array itself, so the order here is the order of the list.
            _options = new[]
            {
                new ChartOptionViewModel(service, ChartOption.Ask, MobileStrings.Ask),
                new ChartOptionViewModel(service, ChartOption.Bid, MobileStrings.Bid),
                new ChartOptionViewModel(service, ChartOption.Grid, MobileStrings.ChartOption_Grid),
                new ChartOptionViewModel(service, ChartOption.GridLines, MobileStrings.ChartOption_GridLines)
            };
            // Subscribed only after the array exists, so the handler always finds every option
            // built.
            _service.PropertyChanged += OnServicePropertyChanged;
        }

        public string AnalyticScreenId => "Chart options";

        /// <summary>
        /// The page is its own list view model, so this returns the same instance.
        /// </summary>
        public IChartOptionListViewModel ChartOptionListViewModel => this;

        public IReadOnlyList<IChartOptionViewModel> OptionsList => _options;

        public void Dispose()
        {
            _service.PropertyChanged -= OnServicePropertyChanged;
        }

        private void OnServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach (var option in _options)
            {
                option.OnOptionsChanged();
            }
        }
    }
}
