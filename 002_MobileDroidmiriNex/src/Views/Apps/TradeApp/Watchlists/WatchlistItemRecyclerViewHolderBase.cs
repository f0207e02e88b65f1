/*
 * Base view holder for watchlist symbol rows that updates its views by hand instead of through
 * bindings. When the binding context's DataContextChanged fires, it unsubscribes from the old view
 * model and subscribes to the new one through the main-thread dispatcher. Every view write is
 * queued through ScheduleForUIThread, which drops the work if the holder has been rebound in the
 * meantime. After a rebind, the detail views (price deviations, high, low and status) are hidden.
 * Each becomes visible the first time its updater runs, which the *Shown flags track.
 * PropertyChanged is routed to one updater per property, and a null or empty property name
 * refreshes everything.
 */
using System;
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public abstract class WatchlistItemRecyclerViewHolderBase<TViewModel> : BaseRecyclerViewHolder<TViewModel>
        where TViewModel : class, IWatchlistSymbolViewModelBase
    {
        /// <summary>
        /// The main-thread dispatcher handles event subscription and unsubscription; the UI-thread
        /// dispatcher handles all writes to views.
        /// </summary>
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Backing fields for the lazily found views at the end of the class.
        /// </summary>
        private TextView _symbolNameTextView, _priceDeviationInPercentageTextView, _priceDeviationInPipsTextView, _highTextView, _lowTextView;
        private ImageView _statusImageView;
        /// <summary>
        /// Each flag is true once its detail view has been made visible since the last HideDetails,
        /// so visibility is set only once per binding rather than on every update.
        /// </summary>
        private bool _priceDeviationInPercentageShown, _priceDeviationInPipsShown, _highShown, _lowShown, _symbolStatusShown;

        protected WatchlistItemRecyclerViewHolderBase(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            _mainThreadDispatcher = Common.Domain.Application.RootResolver.Instance.Resolve<IMainThreadDispatcher>();
            _uiThreadDispatcher = Common.Domain.Application.RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            // A single handler serves every rebind of this holder, because it reads DataContext
            // when it fires.
            context.DataContextChanged += OnDataContextChangedInUIThread;
            if (CurrentViewModel != null)
            {
                ScheduleForUIThread(CurrentViewModel, () =>
                {
                    UpdatePrimaryProperties();
                    ScheduleUpdateSecondaryProperties();
                });
            }

            // The click handler reads CurrentViewModel at click time, so it never needs
            // re-attaching on rebind and does nothing while no view model is bound.
            SubscribeToButtons();
        }

        /// <summary>
        /// Assigned only in OnDataContextChangedInUIThread; it is null while the holder is unbound.
        /// </summary>
        public TViewModel CurrentViewModel { get; private set; }

        /// <summary>
        /// Order matters. The old view model's unsubscription is queued, its details are hidden,
        /// and only then is CurrentViewModel switched. Because of that, any UI work still pending
        /// for the old model fails the reference check in ScheduleForUIThread. Only the name is
        /// written synchronously; the secondary values arrive through SubscribeInMainThread.
        /// </summary>
        private void OnDataContextChangedInUIThread(object sender, EventArgs e)
        {
            if (CurrentViewModel != null)
            {
                // Captured in a local so the queued lambda unsubscribes the old model even though
                // CurrentViewModel has changed by the time it runs.
                var previousViewModel = CurrentViewModel;
                _mainThreadDispatcher.ExecuteAsync(() => UnsubscribeInMainThread(previousViewModel), DispatcherPriority.Medium, PublicCancellationToken.None);
                HideDetails();
            }

            // Hard cast: null passes through and leads to the early return below, but a data
            // context of another type throws.
            var newViewModel = (TViewModel)DataContext;
            CurrentViewModel = newViewModel;
            if (CurrentViewModel == null)
            {
                return;
            }

            _mainThreadDispatcher.ExecuteAsync(() => SubscribeInMainThread(newViewModel), DispatcherPriority.Medium, PublicCancellationToken.None);

            UpdatePrimaryProperties();
        }

        /// <summary>
        /// Subscribes first and then queues a full refresh, so values that changed before the
        /// subscription are still shown.
        /// </summary>
        protected virtual void SubscribeInMainThread(TViewModel viewModel)
        {
            viewModel.PropertyChanged += OnDataContextPropertyChanged;
            ScheduleUpdatePrimaryProperties();
            ScheduleUpdateSecondaryProperties();
        }

        protected virtual void UnsubscribeInMainThread(TViewModel viewModel)
        {
            viewModel.PropertyChanged -= OnDataContextPropertyChanged;
        }
        
        /// <summary>
        /// May run on whichever thread raises the event, so the dispatch is deferred to the UI
        /// thread. The sender check uses CurrentViewModel as it is when the event arrives. Property
        /// names not listed in the switch are ignored.
        /// </summary>
        protected virtual void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ScheduleForUIThread(CurrentViewModel, () =>
            {
                switch (e.PropertyName)
                {
                    case nameof(IWatchlistSymbolViewModelBase.High):
                        OnHighUpdated();
                        break;
                    case nameof(IWatchlistSymbolViewModelBase.Low):
                        OnLowUpdated();
                        break;
                    case nameof(IWatchlistSymbolViewModelBase.SymbolState):
                        OnSymbolStatusUpdated();
                        break;
                    case nameof(IWatchlistSymbolViewModelBase.SymbolPriceDeviationInPercentage):
                        OnPriceDeviationInPercentageUpdated();
                        break;
                    case nameof(IWatchlistSymbolViewModelBase.SymbolPriceDeviationInPips):
                        OnPriceDeviationInPipsUpdated();
                        break;
                }

                // By convention a null or empty name means all properties changed, so both the
                // name and every detail are refreshed.
                if (string.IsNullOrEmpty(e.PropertyName))
                {
                    UpdatePrimaryProperties();
                    ScheduleUpdateSecondaryProperties();
                }
            });
        }

        /// <summary>
        /// Uses Invisible rather than Gone, which keeps the row's layout space. Clearing the flags
        /// makes the next update of each detail show its view again.
        /// </summary>
        protected virtual void HideDetails()
        {
            PriceDeviationInPipsTextView.Visibility = ViewStates.Invisible;
            PriceDeviationInPercentageTextView.Visibility = ViewStates.Invisible;
            HighTextView.Visibility = ViewStates.Invisible;
            LowTextView.Visibility = ViewStates.Invisible;
            StatusImageView.Visibility = ViewStates.Invisible;
            _priceDeviationInPercentageShown = false;
            _priceDeviationInPipsShown = false;
            _highShown = false;
            _lowShown = false;
            _symbolStatusShown = false;
        }

        /// <summary>
        /// Writes directly, so callers must already be on the UI thread; the scheduled variant
        /// below is for callers that are not.
        /// </summary>
        protected virtual void UpdatePrimaryProperties()
        {
            SymbolNameTextView.Text = CurrentViewModel.SymbolName;
        }
        
        protected virtual void ScheduleUpdatePrimaryProperties()
        {
            ScheduleForUIThread(CurrentViewModel, () => { SymbolNameTextView.Text = CurrentViewModel.SymbolName; });
        }

        /// <summary>
        /// Queues six separate items, and each one is checked on its own against the current view
        /// model when it runs.
        /// </summary>
        protected virtual void ScheduleUpdateSecondaryProperties()
        {
            ScheduleForUIThread(CurrentViewModel, OnPriceDeviationInPercentageUpdated);
            ScheduleForUIThread(CurrentViewModel, OnPriceDeviationInPipsUpdated);
            ScheduleForUIThread(CurrentViewModel, OnHighUpdated);
            ScheduleForUIThread(CurrentViewModel, OnLowUpdated);
            ScheduleForUIThread(CurrentViewModel, OnSymbolStatusUpdated);
            ScheduleForUIThread(CurrentViewModel, OnIsIncludedIntoWatchlistUpdated);
        }

        /// <summary>
        /// Example: the holder is bound to model A and queues work, then is rebound to B before the
        /// work runs. CurrentViewModel is now B, not A, so the action is skipped. It is also
        /// skipped when nothing is bound.
        /// </summary>
        protected void ScheduleForUIThread(TViewModel sender, Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (!ReferenceEquals(CurrentViewModel , sender) || CurrentViewModel == null)
                {
                    return;
                }

                action();
            }, DispatcherPriority.High, PublicCancellationToken.None);
        }
        
        /// <summary>
        /// Hook for derived rows; it does nothing in this class.
        /// </summary>
        protected virtual void OnIsIncludedIntoWatchlistUpdated()
        {
        }

        private void OnSymbolStatusUpdated()
        {
            if (CurrentViewModel == null)
            {
                return;
            }

            if (!_symbolStatusShown)
            {
                _symbolStatusShown = true;
                StatusImageView.Visibility = ViewStates.Visible;
            }

            // Converters map the symbol state to an icon resource and to a text color, and that
            // color is applied to the name, high and low texts.
            var imgId = SymbolStateToImageIdConverter.Convert(CurrentViewModel.SymbolState);
            StatusImageView.SetImageResource(imgId);
            var colorId = SymbolStateToTextColorConverter.ConvertStatic(CurrentViewModel.SymbolState);
            var color = colorId.ColorFromResourceId();
            SymbolNameTextView.SetTextColor(color);
            HighTextView.SetTextColor(color);
            LowTextView.SetTextColor(color);
        }

        private void OnLowUpdated()
        {
            if (CurrentViewModel == null)
            {
                return;
            }

            if (!_lowShown)
            {
                _lowShown = true;
                LowTextView.Visibility = ViewStates.Visible;
            }

            // The text is the localized prefix, a colon, and then Low in its default string form,
            // with no space between them.
            LowTextView.Text = $"{MobileStrings.WatchlistsTab_LowPrefix}:{CurrentViewModel.Low}";
        }

        private void OnHighUpdated()
        {
            if (CurrentViewModel == null)
            {
                return;
            }

            if (!_highShown)
            {
                _highShown = true;
                HighTextView.Visibility = ViewStates.Visible;
            }

            HighTextView.Text = $"{MobileStrings.WatchlistsTab_HighPrefix}:{CurrentViewModel.High}";
        }

        private void OnPriceDeviationInPercentageUpdated()
        {
            if (CurrentViewModel == null)
            {
                return;
            }

            if (!_priceDeviationInPercentageShown)
            {
                _priceDeviationInPercentageShown = true;
                PriceDeviationInPercentageTextView.Visibility = ViewStates.Visible;
            }

            // The color comes from SymbolPriceDeviationInPercentage, while the text is formatted
            // from PriceDeviationInPercentage; these are two separate properties.
            var color = DailyChangeToColorConverter.Convert(CurrentViewModel.SymbolPriceDeviationInPercentage).ColorFromResourceId();
            PriceDeviationInPercentageTextView.Text = DailyChangePercentConverter.Convert(CurrentViewModel.PriceDeviationInPercentage);
            PriceDeviationInPercentageTextView.SetTextColor(color);
        }

        private void OnPriceDeviationInPipsUpdated()
        {
            if (CurrentViewModel == null)
            {
                return;
            }

            if (!_priceDeviationInPipsShown)
            {
                _priceDeviationInPipsShown = true;
                PriceDeviationInPipsTextView.Visibility = ViewStates.Visible;
            }

            // Same split as the percentage case: the color comes from SymbolPriceDeviationInPips,
            // and the text comes from PriceDeviationInPips.
            var color = DailyChangeToColorConverter.Convert(CurrentViewModel.SymbolPriceDeviationInPips).ColorFromResourceId();
            PriceDeviationInPipsTextView.Text = DailyChangePipsConverter.Convert(CurrentViewModel.PriceDeviationInPips);
            PriceDeviationInPipsTextView.SetTextColor(color);
        }

        private void SubscribeToButtons()
        {
            StatusImageView.Click += (s, e) => CurrentViewModel?.DescribeSymbolStateCommand.Execute();
        }
        
        /// <summary>
        /// Lazy lookup: the first access calls FindViewById and stores the result, and later
        /// accesses reuse it for the holder's lifetime.
        /// </summary>
        private TextView SymbolNameTextView => _symbolNameTextView ?? (_symbolNameTextView = FindViewById<TextView>(Resource.Id.symbolNameTextView));
        private TextView PriceDeviationInPercentageTextView => _priceDeviationInPercentageTextView ?? (_priceDeviationInPercentageTextView = FindViewById<TextView>(Resource.Id.priceDeviationInPercentageTextView));
        private TextView PriceDeviationInPipsTextView => _priceDeviationInPipsTextView ?? (_priceDeviationInPipsTextView = FindViewById<TextView>(Resource.Id.priceDeviationInPipsTextView));
        private TextView HighTextView => _highTextView ?? (_highTextView = FindViewById<TextView>(Resource.Id.highTextView));
        private TextView LowTextView => _lowTextView ?? (_lowTextView = FindViewById<TextView>(Resource.Id.lowTextView));
        private ImageView StatusImageView => _statusImageView ?? (_statusImageView = FindViewById<ImageView>(Resource.Id.statusImageView));
    }
}
