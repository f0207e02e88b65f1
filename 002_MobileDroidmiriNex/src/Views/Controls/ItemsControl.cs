/*
 * Keeps a panel of child views in step with a bound collection of view models, with one view for
 * each view model. Setting ItemsSource creates the panel on first use, moves the
 * collection-changed subscription to the new source and rebuilds all views. Later Add, Remove and
 * Reset notifications add, insert or remove single views through a map from view model to view,
 * and each change raises ViewModelsToViewsSynced. Subclasses supply the panel and the view for
 * each view model, and TopItem reorders children so the chosen item's view comes to the front. The
 * ItemsSource setter and the change handler assert that they run on the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class ItemsControl<TViewModel> : FrameLayout
    {
        /// <summary>
        /// Keys are the view models themselves, so each view model may appear only once. A
        /// duplicate makes Add throw, and removing one that is not mapped throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<TViewModel, View> _viewModelViewMap = new Dictionary<TViewModel, View>();

        private IEnumerable _itemsSource;
        private TViewModel _topItem;

        protected ItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup ItemsPanel { get; private set; }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => _itemsSource;

            [UsedImplicitly]
            set
            {
                ThreadAssert.IsUI();

                // The panel is created on the first assignment, even a null one, and added as this
                // control's child.
                if (ItemsPanel == null)
                {
                    ItemsPanel = CreateItemsPanel();
                    AddView(ItemsPanel);
                }

                // Unsubscribes from the previous source before replacing it, so its notifications
                // no longer reach this control.
                if (_itemsSource is INotifyCollectionChanged oldCollection)
                {
                    oldCollection.CollectionChanged -= OnCollectionChanged;
                }

                _itemsSource = value;

                if (_itemsSource is INotifyCollectionChanged newCollection)
                {
                    newCollection.CollectionChanged += OnCollectionChanged;
                }

                // Any assignment, including the same collection again, rebuilds every view from
                // scratch.
                OnReset();
            }
        }

        public TViewModel TopItem
        {
            get => _topItem;

            [UsedImplicitly]
            set
            {
                // The comparison is by reference, so an equal but distinct view model still counts
                // as a change.
                if (ReferenceEquals(_topItem, value))
                {
                    return;
                }

                _topItem = value;
                UpdateTopItem();
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsUI();
            
            switch (e.Action)
            {
                // A negative starting index means no position was given, so the new views are
                // appended.
                case NotifyCollectionChangedAction.Add
                    when e.NewStartingIndex < 0:
                    AddViews(e.NewItems);
                    break;

                // Inserts the items at consecutive positions from the given index; for example,
                // two items at index 3 go to positions 3 and 4.
                case NotifyCollectionChangedAction.Add
                    when e.NewStartingIndex >= 0:
                    InsertViews(e.NewItems, e.NewStartingIndex);
                    break;

                // Each removed item raises ViewModelsToViewsSynced separately.
                case NotifyCollectionChangedAction.Remove:
                    foreach (TViewModel oldItem in e.OldItems)
                    {
                        RemoveViewByViewModel(oldItem);
                    }

                    break;

                case NotifyCollectionChangedAction.Reset:
                    OnReset();
                    break;
                
                // Replace and Move notifications are not handled and throw.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void AddViews(IEnumerable newItems)
        {
            foreach (TViewModel viewModel in newItems)
            {
                AddViewByViewModel(viewModel);
            }

            RaiseViewModelsToViewsSynced();
        }

        private void InsertViews(IEnumerable newItems, int startIndex)
        {
            foreach (TViewModel viewModel in newItems)
            {
                AddViewByViewModel(viewModel, startIndex++);
            }

            RaiseViewModelsToViewsSynced();
        }

        private void RemoveViewByViewModel(TViewModel oldItem)
        {
            var view = _viewModelViewMap[oldItem];
            _viewModelViewMap.Remove(oldItem);

            ItemsPanel?.RemoveView(view);
            RaiseViewModelsToViewsSynced();
        }

        /// <summary>
        /// Clears both the map and the panel, then rebuilds in the source's enumeration order. A
        /// null source leaves the panel empty and raises no event.
        /// </summary>
        private void OnReset()
        {
            Clear();

            if (ItemsSource == null)
            {
                return;
            }

            foreach (TViewModel viewModel in ItemsSource)
            {
                AddViewByViewModel(viewModel);
            }

            RaiseViewModelsToViewsSynced();
        }

        public event Action ViewModelsToViewsSynced;

        private void RaiseViewModelsToViewsSynced()
        {
            ViewModelsToViewsSynced.Raise();
        }

        private void Clear()
        {
            _viewModelViewMap.Clear();
            ItemsPanel?.RemoveAllViews();
        }

        protected abstract ViewGroup CreateItemsPanel();
        protected abstract View CreateViewByViewModel(TViewModel viewModel);

        private void AddViewByViewModel(TViewModel viewModel, int? index = null)
        {
            var newView = CreateViewByViewModel(viewModel);

            // RemoveViewByViewModel and UpdateTopItem later use this map entry to find the view.
            _viewModelViewMap.Add(viewModel, newView);

            if (index == null)
            {
                ItemsPanel?.AddView(newView);
            }
            else
            {
                ItemsPanel?.AddView(newView, index.Value);
            }
        }

        private void UpdateTopItem()
        {
            if (_itemsSource == null || ItemsPanel == null)
            {
                return;
            }

            // First brings every other view to the front in dictionary order, then the top item's
            // view last, so the top item ends up frontmost. With no top item, only the first pass
            // runs.
            foreach (var pair in _viewModelViewMap.Where(pair => !ReferenceEquals(pair.Key, TopItem)))
            {
                ItemsPanel.BringChildToFront(pair.Value);
            }

            if (TopItem == null)
            {
                return;
            }

            // TopItem may not be in the current source, in which case nothing more is moved.
            _viewModelViewMap.TryGetValue(TopItem, out var topItemView);
            if (topItemView != null)
            {
                ItemsPanel.BringChildToFront(topItemView);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Drops the subscription to the bound collection only on explicit disposal.
            if (disposing)
            {
                if (_itemsSource is INotifyCollectionChanged collection)
                {
                    collection.CollectionChanged -= OnCollectionChanged;
                }
            }
        }
    }
}
