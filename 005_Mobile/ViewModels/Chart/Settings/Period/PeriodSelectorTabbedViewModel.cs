/*
 * Builds the period picker from five tabs, one per frame kind: standard, Heikin-Ashi, tick, Renko
 * and range. Each tab gets the shared selection and favorites services and this screen's Apply as
 * its callback. The screen opens on the tab whose Type matches the current period's type. A pick
 * in any tab calls Apply, which selects the period and then closes the screen through navigation.
 * Dispose passes disposal down to the tabs and the ribbon that implement IDisposable, so whoever
 * closes the screen must call it.
 */
using System;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// The period selector: a tab per kind of frame, opened on the kind of the chart's period; picking a period
    /// selects it for the chart and closes the screen.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(PeriodSelectorTabbedViewModel))]
    public sealed class PeriodSelectorTabbedViewModel : ViewModelBase, ITabbedPageViewModel, IDisposable
    {
        private readonly IChartFramePeriodSelectionService _selection;
        private readonly INavigationService _navigationService;
        private readonly UIThreadCollection<ITabViewModel> _tabs;
        private ITabViewModel _selectedTabViewModel;

        public PeriodSelectorTabbedViewModel(IChartFramePeriodSelectionService selection,
                                             IFavoriteChartFramePeriodPersistenceService favorites,
                                             INavigationService navigationService,
                                             IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            _selection = selection;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            _navigationService = navigationService;
            _tabs = new UIThreadCollection<ITabViewModel>(new PeriodSelectorTabViewModelBase[]
            {
                new PeriodSelectorStandardTabViewModel(selection, favorites, Apply),
                new PeriodSelectorHeikinAshiTabViewModel(selection, favorites, Apply),
                new PeriodSelectorTickTabViewModel(selection, favorites, Apply),
                new PeriodSelectorRenkoTabViewModel(selection, favorites, Apply),
                new PeriodSelectorRangeTabViewModel(selection, favorites, Apply)
            });
            // Falls back to the first, standard tab when no tab matches. With no current period,
            // Current?.Type is null, the lifted comparison is false for every tab, and the
            // standard tab is chosen.
            _selectedTabViewModel = _tabs.OfType<PeriodSelectorTabViewModelBase>()
                .FirstOrDefault(tab => tab.Type == selection.Current?.Type) ?? _tabs[0];
        }

        public string AnalyticScreenId => "PeriodSelector";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection => _tabs;

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public void Dispose()
        {
            // Only tabs that implement IDisposable are disposed; OfType skips the others.
            foreach (var tab in _tabs.OfType<IDisposable>())
            {
                tab.Dispose();
            }

            (FluidOnBoardingRibbonViewModel as IDisposable)?.Dispose();
        }

        /// <summary>
        /// All five tabs share this callback. The period is selected first and the screen is closed
        /// after, so one pick both applies the period and dismisses the picker.
        /// </summary>
        private void Apply(ChartFramePeriod period)
        {
            _selection.Select(period);
            _navigationService.Close(this);
        }
    }
}
