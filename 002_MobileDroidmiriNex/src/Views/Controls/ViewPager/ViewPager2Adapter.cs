/*
 * Drives a ViewPager2 from a UI-thread collection of tab view models, keeping the pages, the
 * selected tab and the models in step. Setting TabViewModels subscribes to collection changes and
 * to each tab's Title and renaming changes. Any such change pushes the list into the circular
 * navigation fragments provider, notifies the adapter and moves the pager back to the selected
 * tab. Item count, stable ids and fragments all come from that provider, so ItemCount can differ
 * from ItemCountReal, the number of tabs. Selection comes in through SelectedTabViewModel, which
 * moves the pager, or SetSelectedTabFromUI, which records a page the user already reached. Both
 * raise SelectedTabViewModelChanged.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Adapter;
using AndroidX.ViewPager2.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public partial class ViewPager2Adapter : FragmentStateAdapter
    {
        /// <summary>
        /// Keeps one page alive on each side of the current one.
        /// </summary>
        private const int NeighborsTabsToRenderToHaveNoProblemsWithCircularNavigation = 1;

        private readonly ViewPager2 _viewPager2;
        private readonly ViewPager2CircularNavigationFragmentsProvider
            _viewPager2CircularNavigationFragmentsProvider;

        private readonly ViewPager2PageChangeCallback _viewPager2PageChangeCallback;

        private bool _isDisposed;
        private ITabViewModel _selectedTabViewModel;
        private IUIThreadCollection<ITabViewModel> _tabViewModels;

        /// <summary>
        /// The adapter gets its own lifecycle registry instead of the host's, and it attaches
        /// itself to the pager and registers the page callback right away.
        /// </summary>
        public ViewPager2Adapter(
            FragmentManager fragmentManager,
            ViewPager2 viewPager2) : base(
            fragmentManager,
            new LifecycleRegistry(
                new LifecycleOwner()))
        {
            _viewPager2 = viewPager2;

            // The pager's Context must be a MainActivity, or this cast throws
            // InvalidCastException.
            _viewPager2CircularNavigationFragmentsProvider =
                new ViewPager2CircularNavigationFragmentsProvider(
                    (MainActivity) _viewPager2.Context);

            _viewPager2PageChangeCallback = new ViewPager2PageChangeCallback(this, _viewPager2);

            _viewPager2.Adapter = this;
            _viewPager2.OffscreenPageLimit = NeighborsTabsToRenderToHaveNoProblemsWithCircularNavigation;
            _viewPager2.RegisterOnPageChangeCallback(_viewPager2PageChangeCallback);
        }

        /// <summary>
        /// MvvmCross sets this property back to null when bindings are cleared, so the setter must
        /// accept null: the old collection is detached and later steps return early.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IUIThreadCollection<ITabViewModel> TabViewModels
        {
            get => _tabViewModels;
            set
            {
                // Assigning the same instance again does nothing; changes to its contents arrive
                // through CollectionChanged instead.
                if (ReferenceEquals(_tabViewModels, value))
                {
                    return;
                }

                _logger.Info(
                    $"The Pager {_viewPager2.GetHashCode()} setting TabViewModels. Value is {value.FormatForLog()}");

                // This must run before the field is replaced, because unsubscribing reads the old
                // collection through TabViewModels.
                UnsubscribeFromTabViewModels();

                _tabViewModels = value;

                SubscribeToTabViewModels();
                UpdateFragments();
                InitAdapterIfNeeded();
            }
        }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set
            {
                // This runs before the equality check, so even reselecting the current tab hides
                // the keyboard.
                _viewPager2.HideKeyboard();

                if (ReferenceEquals(_selectedTabViewModel, value))
                {
                    return;
                }

                _selectedTabViewModel = value;
                SelectedTabViewModelChanged.Raise(this);

                InitAdapterIfNeeded();
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected, when there is no collection, or when the selected
        /// model is not in it.
        /// </summary>
        private int SelectedTabViewModelIndex => SelectedTabViewModel == null
            ? -1
            : TabViewModels?.IndexOf(SelectedTabViewModel) ?? -1;

        /// <summary>
        /// Pager positions sit one past the model index: tab 0 is page 1, and no selection gives
        /// page 0.
        /// </summary>
        private int SelectedTabIndex => SelectedTabViewModelIndex + 1;
        
        public override int ItemCount => _viewPager2CircularNavigationFragmentsProvider.ViewPager2AdapterItemCountForCircularNavigation;
        public int ItemCountReal => TabViewModels?.Count() ?? 0;

        /// <summary>
        /// Locking swipe only turns off user input; SetCurrentItem still moves the pager.
        /// </summary>
        public bool IsSwipeLocked
        {
            get => !_viewPager2.UserInputEnabled;
            set => _viewPager2.UserInputEnabled = !value;
        }

        /// <summary>
        /// The guard skips writing to the pager when the limit is unchanged.
        /// </summary>
        private int OffscreenPageLimit
        {
            get => _viewPager2.OffscreenPageLimit;
            set
            {
                if (value == OffscreenPageLimit)
                {
                    return;
                }

                _viewPager2.OffscreenPageLimit = value;
            }
        }

        /// <summary>
        /// Writes the field directly, bypassing the setter, so the pager is not moved again or the
        /// keyboard hidden. The event fires even if the tab is the same, and ElementAt throws for
        /// an out-of-range position.
        /// </summary>
        public void SetSelectedTabFromUI(int position)
        {
            _selectedTabViewModel = TabViewModels?.ElementAt(position);
            SelectedTabViewModelChanged.Raise(this);
        }
        
        private void UnsubscribeFromTabViewModels()
        {
            if (TabViewModels == null)
            {
                return;
            }

            TabViewModels.CollectionChanged -= UpdateFragments;

            foreach (ITabViewModel tabViewModel in TabViewModels)
            {
                tabViewModel.PropertyChanged -= OnPropertyChanged;
            }
        }

        [UsedImplicitly]
        public event EventHandler SelectedTabViewModelChanged;

        private void InitAdapterIfNeeded()
        {
            // Nothing can be shown until pages exist and the selected model is found. For example,
            // 3 tabs keep one neighbour alive, while 2 or fewer use the ViewPager2 default.
            if (ItemCount == 0 || SelectedTabViewModelIndex < 0)
            {
                return;
            }

            // Reattaches the adapter if the pager lost it.
            if (_viewPager2.Adapter == null)
            {
                _viewPager2.Adapter = this;
            }

            // Jumps only when the page differs, and without animation, so syncing from the model
            // does not show a scroll.
            if (_viewPager2.CurrentItem != SelectedTabIndex)
            {
                _viewPager2.SetCurrentItem(SelectedTabIndex, false);
            }

            //We must render the fragments that have the index of the _selectedTabIndex -1 and (the _selectedTabIndex +1) at least, to have no problems with the circular navigation.
            OffscreenPageLimit = ItemCountReal > 2
                ? NeighborsTabsToRenderToHaveNoProblemsWithCircularNavigation
                : ViewPager2.OffscreenPageLimitDefault;
        }

        private void SubscribeToTabViewModels()
        {
            if (TabViewModels == null)
            {
                return;
            }

            TabViewModels.CollectionChanged += UpdateFragments;

            foreach (ITabViewModel tabViewModel in TabViewModels)
            {
                tabViewModel.PropertyChanged += OnPropertyChanged;
            }
        }

        /// <summary>
        /// Only a title change or a renaming change alters what a page shows, so other property
        /// changes are ignored.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;

            if (propertyName != "Title" &&
                propertyName != IsRenamingPropertyName)
            {
                return;
            }

            UpdateFragments();
        }

        private void UpdateFragments(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handlers are moved from removed items to added items, so each tab in the list stays
            // subscribed exactly once.
            if (e?.OldItems != null)
            {
                foreach (ITabViewModel tabViewModel in e.OldItems.OfType<ITabViewModel>())
                {
                    tabViewModel.PropertyChanged -= OnPropertyChanged;
                }
            }

            if (e?.NewItems != null)
            {
                foreach (ITabViewModel tabViewModel in e.NewItems.OfType<ITabViewModel>())
                {
                    tabViewModel.PropertyChanged += OnPropertyChanged;
                }
            }

            UpdateFragments();
        }

        private void UpdateFragments()
        {
            // After disposal, late collection or property events must not notify a detached
            // adapter.
            if (TabViewModels == null || _isDisposed)
            {
                return;
            }

            // The provider is updated before NotifyDataSetChanged, so the counts and ids read
            // again by the pager already reflect the new list.
            _viewPager2CircularNavigationFragmentsProvider.SetTabViewModels(TabViewModels);

            NotifyDataSetChanged();
            InitAdapterIfNeeded();
        }

        /// <summary>
        /// FragmentStateAdapter uses stable ids to decide which saved fragments to keep. With a
        /// custom GetItemId, ContainsItem must answer from the same source.
        /// </summary>
        public override bool ContainsItem(long itemId)
        {
            return _viewPager2CircularNavigationFragmentsProvider.ContainsItem(itemId);
        }

        public override long GetItemId(int position)
        {
            return _viewPager2CircularNavigationFragmentsProvider.GetItemId(position);
        }

        public override Fragment CreateFragment(int position)
        {
            return _viewPager2CircularNavigationFragmentsProvider.GetFragment(position);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set even on the finalizer path, so UpdateFragments stops working from
            // this point on.
            _isDisposed = true;

            if (disposing)
            {
                // Unregistering the callback and clearing the adapter keep the pager from calling
                // back into a disposed object.
                _viewPager2.UnregisterOnPageChangeCallback(_viewPager2PageChangeCallback);
                _viewPager2.Adapter = null;
            }

            base.Dispose(disposing);
        }
        private static readonly Core.Framework.Extension.Application.Instrumentation.Log.ILogger _logger = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory.GetClassLogger("ViewPager2Adapter");
    }
}
