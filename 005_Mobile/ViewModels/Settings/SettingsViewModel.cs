/*
 * Builds the settings screen's tab list once. The order is a general tab, one of two quick trade
 * tabs chosen by a build configuration flag, an assets tab, then every injected settings tab in
 * the order received. The tabs are resolved from the container and owned here, so Dispose disposes
 * each tab that implements IDisposable as well as the onboarding ribbon view model. The first tab
 * starts selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;

namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// The settings screen: general, quick trade (the Elronex form for Elronex builds), assets, then the tabs
    /// other parts add.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SettingsViewModel))]
    public sealed class SettingsViewModel : ViewModelBase, ITabbedPageViewModel, IDisposable
    {
        private ITabViewModel _selectedTabViewModel;

        public SettingsViewModel(IComponentContext context, IBuildConfiguration buildConfiguration, IEnumerable<ISettingsTabViewModel> otherTabs,
                                 IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            // Both quick trade types are exported as multi-instance, so each settings screen gets
            // fresh tabs.
            ITabViewModel quickTrade = buildConfiguration.IsElronexBroker
                ? context.Resolve<ElronexQuickTradeSettingsTabViewModel>()
                : context.Resolve<GenericQuickTradeSettingsTabViewModel>();
            var tabs = new List<ITabViewModel> { context.Resolve<GeneralSettingsTabViewModel>(), quickTrade, context.Resolve<AssetsSettingsTabViewModel>() };
            tabs.AddRange(otherTabs);
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(tabs);
            // Set on the field, so no change notification fires during construction.
            _selectedTabViewModel = tabs[0];
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        public string AnalyticScreenId => "Settings";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            // SetProperty raises a change only when a different tab is assigned.
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public void Dispose()
        {
            // Only IDisposable tabs are disposed; the quick trade tabs need this to detach their
            // account handlers.
            foreach (IDisposable tab in TabViewModelCollection.OfType<IDisposable>())
            {
                tab.Dispose();
            }

            (FluidOnBoardingRibbonViewModel as IDisposable)?.Dispose();
        }
    }
}
