/*
 * Shows one child view for the ribbon's current onboarding item and swaps it whenever the bound
 * view model's CurrentViewModel changes. Prebind sets the first item directly, and CreateBindings
 * keeps ContentDataContext in sync afterwards. Each new item becomes a FluidOnBoardingView that
 * replaces and disposes the previous child.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems;
using Mobile.Droid.Infrastructure.Views;
using global::MvvmCross.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;

namespace Mobile.Droid.miriNex.Views.Main
{
    [global::Android.Runtime.Register("mirinex.FluidOnBoardingRibbonView")]
    public class FluidOnBoardingRibbonView : BindableView<FluidOnBoardingRibbonView, IFluidOnBoardingRibbonViewModel>
    {
        private IFluidOnBoardingItemViewModel _contentDataContext;

        public FluidOnBoardingRibbonView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.fluid_on_boarding_ribbon_view;

        [UsedImplicitly]
        public IFluidOnBoardingItemViewModel ContentDataContext
        {
            get => _contentDataContext;
            // Setting the same instance does nothing, so an item set by Prebind is not rebuilt if
            // the binding delivers it again. Setting null clears the stored item but leaves the
            // current child view in place.
            set
            {
                if (_contentDataContext == value)
                {
                    return;
                }
                
                _contentDataContext = value;
                
                if (value == null)
                {
                    return;
                }
                
                var view = CreateViewAndSetDataContext(value);
                
                SetContentView(view);
            }
        }

        private View CreateViewAndSetDataContext(IFluidOnBoardingItemViewModel fluidOnBoardingItemViewModel)
        {
            // Only the six listed states are supported; any other state throws
            // ArgumentOutOfRangeException.
            switch (fluidOnBoardingItemViewModel.State)
            {
                case FluidOnboardingRibbonState.ServerTime:
                case FluidOnboardingRibbonState.Settings:
                case FluidOnboardingRibbonState.SpreadAndCommission:
                case FluidOnboardingRibbonState.Margin:
                case FluidOnboardingRibbonState.Leverage:
                case FluidOnboardingRibbonState.TradingTime:
                    var onBoardingItemView = new FluidOnBoardingView(Context)
                    {
                        DataContext = fluidOnBoardingItemViewModel
                    };

                    // The two time-based states get a fixed view id, so a lookup by
                    // fluid_on_boarding_timer_view finds whichever of them is shown.
                    if (fluidOnBoardingItemViewModel.State == FluidOnboardingRibbonState.ServerTime ||
                        fluidOnBoardingItemViewModel.State == FluidOnboardingRibbonState.TradingTime)
                    {
                        onBoardingItemView.Id = Resource.Id.fluid_on_boarding_timer_view;
                    }


                    return onBoardingItemView;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        public override BindMode Prebind(IFluidOnBoardingRibbonViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Fills the content from DataContext.CurrentViewModel during prebinding and returns
            // OneTimeBind to the caller.
            ContentDataContext = DataContext.CurrentViewModel;

            return BindMode.OneTimeBind;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FluidOnBoardingRibbonView, IFluidOnBoardingRibbonViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(
                    this,
                    v => v.ContentDataContext,
                    vm => vm.CurrentViewModel);
        }

        private void SetContentView(View view)
        {
            // Treats the child at index 0 as the current content; it is removed and disposed
            // before the new view is added.
            var currentView = GetChildAt(0);
            if (currentView != null)
            {
                RemoveView(currentView);
                currentView.Dispose();
            }

            AddView(view);
        }
    }
}
