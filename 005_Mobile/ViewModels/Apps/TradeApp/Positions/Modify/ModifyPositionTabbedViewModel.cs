/*
 * Hosts a position's tabs and starts on a requested tab. The tab list is fixed at construction.
 * Only the selection changes afterwards, and it raises a change notice. Dispose disposes each tab
 * that is disposable, so this screen owns the tabs it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    /// <summary>
    /// A position's screen: its main, protect and chart tabs, opened on the one asked for.
    /// </summary>
    public sealed class ModifyPositionTabbedViewModel : ViewModelBase, ITabbedPageViewModel, IDisposable
    {
        private ITabViewModel _selectedTabViewModel;

        public ModifyPositionTabbedViewModel(IReadOnlyList<ITabViewModel> tabs, int selectedIndex, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            // The tabs are wrapped once. Nothing here adds or removes tabs later.
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(tabs);
            // Out-of-range indexes are clamped. With 3 tabs, 5 selects index 2 and -1 selects
            // index 0. An empty list still throws, so at least one tab is required.
            _selectedTabViewModel = tabs[Math.Max(0, Math.Min(selectedIndex, tabs.Count - 1))];
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        public string AnalyticScreenId => "ModifyPosition";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        /// <summary>
        /// Swiping between tabs is always allowed, and the screen always reports itself
        /// initialized.
        /// </summary>
        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public void Dispose()
        {
            // Tabs that are not disposable are skipped.
            foreach (IDisposable tab in TabViewModelCollection.OfType<IDisposable>())
            {
                tab.Dispose();
            }
        }
    }
}
