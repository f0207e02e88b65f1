/*
 * Decides whether the onboarding ribbon shows: a hint must be set, and the optional visibility
 * source must allow it. A change of the hint, or the source's Invalidated event, raises a change
 * of IsRibbonVisible so that bound views read it again.
 */
using System;
using Common.Domain.Account;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon
{
    /// <summary>
    /// Shown while the current account's ribbon is on and there is a hint to show; no hint source
    /// is connected yet, so the ribbon stays hidden until one sets <see cref="CurrentViewModel"/>.
    /// </summary>
    [Export(typeof(IFluidOnBoardingRibbonViewModel), InstanceKind.MultiInstance)]
    public class FluidOnBoardingRibbonViewModel : ViewModelBase, IFluidOnBoardingRibbonViewModel, IDisposable
    {
        private readonly ICurrentAccountRibbonVisibilityValueSource _ribbonVisibility;
        private IFluidOnBoardingItemViewModel _currentViewModel;

        public FluidOnBoardingRibbonViewModel(ICurrentAccountRibbonVisibilityValueSource ribbonVisibility = null)
        {
            _ribbonVisibility = ribbonVisibility;
            if (_ribbonVisibility != null)
            {
                _ribbonVisibility.Invalidated += OnVisibilityInvalidated;
            }
        }

        /// <summary>
        /// Without a visibility source only the hint counts. A set hint with no source gives true,
        /// while a source whose Value is false hides even a set hint.
        /// </summary>
        public bool IsRibbonVisible => CurrentViewModel != null && (_ribbonVisibility?.Value ?? true);

        public IFluidOnBoardingItemViewModel CurrentViewModel
        {
            get => _currentViewModel;
            set
            {
                // SetProperty reports only a real change, so setting the same hint again raises
                // nothing.
                if (SetProperty(ref _currentViewModel, value))
                {
                    RaisePropertyChanged(nameof(IsRibbonVisible));
                }
            }
        }

        public void Dispose()
        {
            // Unsubscribing stops the source from calling this view model after it is disposed.
            if (_ribbonVisibility != null)
            {
                _ribbonVisibility.Invalidated -= OnVisibilityInvalidated;
            }
        }

        private void OnVisibilityInvalidated()
        {
            RaisePropertyChanged(nameof(IsRibbonVisible));
        }
    }
}
