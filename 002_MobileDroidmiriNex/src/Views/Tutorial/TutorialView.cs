/*
 * Draws the tutorial overlay, which hosts the start and step cards, frames views elsewhere on
 * screen that the current step points at, and decides which touches pass through to them. Binding
 * a new step to ContentDataContext starts ScrollAndRefreshScreenHighlightedItems. That method
 * cancels any earlier run, waits and scrolls through the services made in OnLayoutReady, and turns
 * the step's views into screen rectangles. Draw and OnTouchEvent share those rectangles, and
 * global layout events on the framed views rebuild them.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Models;
using Mobile.Droid.miriNex.Views.Tutorial.Utilities;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Tutorial.StepViewModels;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    [Register("mirinex.TutorialView")]
    public class TutorialView : BindableConstraintView<TutorialView, ITutorialViewModel>, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Views the current step points at, with their margins and frame settings; filled by
        /// PrepareHighlightedItems and used as the source for every rectangle refresh.
        /// </summary>
        private readonly IList<HighlightedItem> _highlightedItems = new List<HighlightedItem>();

        /// <summary>
        /// Resolved on first use, which is the first step change, rather than when the view is
        /// constructed.
        /// </summary>
        private readonly Lazy<IPrivateCancellationTokenFactory> _privateCancellationTokenFactoryLazy = new Lazy<IPrivateCancellationTokenFactory>(
            () => RootResolver.Instance.Resolve<IPrivateCancellationTokenFactory>());

        /// <summary>
        /// On-screen rectangles derived from _highlightedItems; rebuilt wholesale on each refresh
        /// and read by both Draw and OnTouchEvent.
        /// </summary>
        private readonly IList<ScreenHighlightedItem> _screenHighlightedItems = new List<ScreenHighlightedItem>();

        private ITutorialStepViewModel _contentDataContext;
        private IPrivateCancellationToken _privateCancellationToken;
        /// <summary>
        /// Both services stay null until OnLayoutReady has awaited resolver initialization, and a
        /// step change before then skips waiting and scrolling.
        /// </summary>
        private ScrollIfNeededService _scrollIfNeededService;
        private WaitForTutorialIfNeededService _waitForTutorialIfNeededService;

        public TutorialView(Context context) : base(context)
        {
        }

        public TutorialView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        protected override int LayoutId => 2131427975;

        [UsedImplicitly]
        public ITutorialStepViewModel ContentDataContext
        {
            get => _contentDataContext;
            set
            {
                if (_contentDataContext == value)
                {
                    return;
                }

                _contentDataContext = value;

                // With no step, both item lists are emptied and the view is redrawn, so no frames
                // remain.
                if (_contentDataContext == null)
                {
                    _highlightedItems.Clear();
                    _screenHighlightedItems.Clear();
                    Invalidate();
                    return;
                }

                ScrollAndRefreshScreenHighlightedItems();
            }
        }

        /// <summary>
        /// When false, OnTouchEvent consumes every touch, so nothing under the overlay can be
        /// tapped.
        /// </summary>
        [UsedImplicitly]
        public bool HandleEvents { get; set; }

        /// <summary>
        /// Bound to the step view model's ClickCommand; when set, the whole overlay acts as a
        /// single tap target and no touch passes through.
        /// </summary>
        [UsedImplicitly]
        public global::MvvmCross.Platform.Core.IMobileCommand ClickCommand { get; set; }

        /// <summary>
        /// Registered on each highlighted view's tree observer, so a relayout that moves or resizes
        /// those views recomputes the frames.
        /// </summary>
        public void OnGlobalLayout()
        {
            RefreshScreenHighlightedItems();
        }

        protected override async void OnLayoutReady()
        {
            base.OnLayoutReady();
            
            // A ViewGroup skips its own Draw by default; without this call the Draw override would
            // never paint the frames.
            SetWillNotDraw(false);
            
            await Resolver.Instance.InitializedTask;

            var backStackViewsManagerAdapter = (Context as MainActivity)?.FragmentManagerAdapterForTutorial;

            _waitForTutorialIfNeededService = Resolver.Instance.Resolve<IFactory<IBackStackViewsManagerAdapter, WaitForTutorialIfNeededService>>().Create(backStackViewsManagerAdapter);
            _scrollIfNeededService = Resolver.Instance.Resolve<IFactory<IBackStackViewsManagerAdapter, ScrollIfNeededService>>().Create(backStackViewsManagerAdapter);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e == null)
            {
                return false;
            }

            if (!HandleEvents)
            {
                return true;
            }

            if (ClickCommand != null)
            {
                // The command runs once per tap, when the finger lifts.
                if (e.Action == MotionEventActions.Up)
                {
                    ClickCommand.Execute();
                }

                return true;
            }

            var x = e.GetX();
            var y = e.GetY();

            // Returning false for a touch inside a highlighted rectangle declines it, so Android
            // offers it to the views below the overlay; touches anywhere else are consumed.
            foreach (var screenHighlightedItem in _screenHighlightedItems)
            {
                if (screenHighlightedItem.Contains(x, y))
                {
                    return false;
                }
            }

            return true;
        }

        private async void ScrollAndRefreshScreenHighlightedItems()
        {
            // Cancelling first stops an earlier run that is still waiting from preparing items for
            // a stale step.
            _privateCancellationToken?.Cancel();
            _privateCancellationToken = _privateCancellationTokenFactoryLazy.Value.Create();
            
            // Listeners must come off before PrepareHighlightedItems replaces the list; otherwise
            // the old views would keep calling OnGlobalLayout with no way to remove them.
            UnsubscribeFromLayoutChange();
            ClearScreen();

            // TutorialStep is nullable; with no step, nothing is waited for and the items already
            // in the list are refreshed as they are.
            var step = _contentDataContext?.State.TutorialStep;
            // Kept here, as a newer step replaces the field while this run awaits.
            var cancellationToken = _privateCancellationToken.PublicToken;
            if (step != null)
            {
                // A cancellation from this run's own token is swallowed below; any other failure
                // escapes this async void method.
                try
                {
                    if (_waitForTutorialIfNeededService != null)
                    {
                        await _waitForTutorialIfNeededService.WaitIfNeeded(step.Value, cancellationToken);
                    }

                    if (_scrollIfNeededService != null)
                    {
                        await _scrollIfNeededService.ScrollIfNeeded(step.Value, cancellationToken);
                    }
                }
                catch (OperationCanceledException) when (cancellationToken.IsCanceled)
                {
                }

                // A newer step has taken over; its own run frames its items.
                if (cancellationToken.IsCanceled)
                {
                    return;
                }

                PrepareHighlightedItems(step.Value);
            }

            // Positions are read in this refresh, after any scrolling, so the frames match the
            // scrolled layout.
            RefreshScreenHighlightedItems();

            SubscribeToLayoutChange();
        }

        private void SubscribeToLayoutChange()
        {
            foreach (var highlightedItem in _highlightedItems)
            {
                highlightedItem.Item?.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
            }
        }

        private void UnsubscribeFromLayoutChange()
        {
            foreach (var highlightedItem in _highlightedItems)
            {
                highlightedItem.Item?.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);
            }
        }

        private void ClearScreen()
        {
            _screenHighlightedItems.Clear();
            Invalidate();
        }

        private void PrepareHighlightedItems(Common.Domain.Tutorial.TutorialStep step)
        {
            _highlightedItems.Clear();
            _highlightedItems.AddRange(HighlightedItemsProvider.Get(step, Context as MainActivity));
        }

        private void RefreshScreenHighlightedItems()
        {
            // Rebuilt from scratch each time, so a view that has moved or left the screen leaves
            // no stale rectangle.
            _screenHighlightedItems.Clear();

            foreach (var highlightedItem in _highlightedItems)
            {
                // Items flagged CheckVisibility are skipped unless their view is Visible, and
                // ToScreenHighlightedItem may drop others, so the screen list can be shorter than
                // _highlightedItems.
                if (CheckVisibilityIfNeeded(highlightedItem))
                {
                    continue;
                }

                var screenHighlightedItem = highlightedItem.ToScreenHighlightedItem(Context);
                if (screenHighlightedItem != null)
                {
                    _screenHighlightedItems.Add(screenHighlightedItem);
                }
            }

            Invalidate();
        }

        private static bool CheckVisibilityIfNeeded(HighlightedItem highlightedItem)
        {
            return highlightedItem.Item?.Visibility != ViewStates.Visible && highlightedItem.CheckVisibility;
        }
        
        public override void Draw(Canvas canvas)
        {
            if (canvas != null)
            {
                // Frames are painted before base.Draw, so this view's own content and its children
                // are drawn over them.
                canvas.DrawFrameAroundHighlightedItems(_screenHighlightedItems, Context);
            }

            base.Draw(canvas);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TutorialView, ITutorialViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // ContentDataContext and ClickCommand both follow TutorialStepViewModel, so changing
            // the step swaps the framed views and the tap behaviour together; each card is shown
            // only while its own view model is non-null.
            bindingSet
                .BindProperty(this, v => v.ContentDataContext, vm => vm.TutorialStepViewModel, MvxBindingMode.Default)
                .BindProperty(this, v => v.HandleEvents, vm => vm.HandleEvents, MvxBindingMode.Default)
                .BindProperty(this, v => v.ClickCommand, vm => vm.TutorialStepViewModel.ClickCommand, MvxBindingMode.Default)
                .BindVisibility(SpaceForBalanceLine, vm => vm.ShowBalanceLine)
                .BindVisibility(TutorialStepView, vm => vm.TutorialStepViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(TutorialStartStepView, vm => vm.StartStepViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDataContext(TutorialStepView, vm => vm.TutorialStepViewModel)
                .BindDataContext(TutorialStartStepView, vm => vm.StartStepViewModel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops an unfinished run so it does not touch the view after disposal, and
                // removes this listener from each highlighted view's tree observer.
                if (_privateCancellationToken != null && !_privateCancellationToken.IsCanceled)
                {
                    _privateCancellationToken.Cancel();
                }
                
                UnsubscribeFromLayoutChange();
            }

            base.Dispose(disposing);
        }

        private TutorialStepView TutorialStepView => FindViewById<TutorialStepView>(2131233808);

        private TutorialStartStepView TutorialStartStepView => FindViewById<TutorialStartStepView>(2131233807);

        private Space SpaceForBalanceLine => FindViewById<Space>(2131233806);
    }
}
