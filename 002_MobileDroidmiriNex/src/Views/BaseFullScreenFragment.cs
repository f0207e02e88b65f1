/*
 * A base class for full-screen fragments, each tied to a back-stack entry. In OnCreate it builds a
 * behavior that finds the entry named in the fragment's arguments and binds the entry's view model
 * as the data context. It raises ActivityCreated after the base activity-created handling
 * finishes. It signals a shared view-shown event source when the layout is created or Initialize
 * is called, and it tracks the screen in analytics on each layout resume. On detach it drops the
 * data context, and on destroy it disposes the behavior.
 */
using System;
using Android.OS;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.TestTools.Performance;
using Common.Domain.Performance;
using Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseFullScreenFragment<TViewModel> : BaseFragment<TViewModel>, IBackStackView
        where TViewModel : class, INavigatableViewModel
    {
        /// <summary>
        /// Created in OnCreate and disposed in OnDestroy, so OnDestroy relies on OnCreate having
        /// run first.
        /// </summary>
        private ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;
        public event Action ActivityCreated;
        
        public void Initialize()
        {
            RaiseViewShownEvent();
        }
        
        public IBackStackItem BackStackItem { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The behavior's constructor looks up the back-stack entry straight away, so
            // BackStackItem is assigned before OnCreate returns.
            _obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType()}.OnActivityCreated"))
            {
                Logger.Info($"OnActivityCreated for {GetType().Name}");

                base.OnActivityCreated(savedInstanceState);

                ActivityCreated.Raise();
            }
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            RaiseViewShownEvent();
        }
        
        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            TrackAnalytic();
        }

        private void TrackAnalytic()
        {
            if (DataContext != null)
            {
                // The data context must implement IAnalyticIdProvider, or this cast throws
                // InvalidCastException.
                var screen= ((IAnalyticIdProvider) DataContext).AnalyticScreenId;
                ScreenAnalyticStaticService.TrackScreen(screen);
            }
        }

        private void RaiseViewShownEvent()
        {
            Resolver.Instance.Resolve<IUIThreadViewShownEventSource>().RaiseEvent();
        }

        public override void OnDetach()
        {
            Logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");
            
            if (DataContext != null)
            {
                // Only the fragment's reference is dropped, and the view model stays with its
                // back-stack entry.
                DataContext = null;
            }

            base.OnDetach();
        }

        public override void OnDestroy()
        {
            Logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
            
            // Unsubscribes from the entry and cancels queued data-context updates, so none reach
            // the destroyed fragment.
            _obtainBackStackItemBehavior.Dispose();
            
            base.OnDestroy();
        }
    }
}
