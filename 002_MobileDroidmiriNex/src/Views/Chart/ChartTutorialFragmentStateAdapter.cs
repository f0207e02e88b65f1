/*
 * Supplies the chart tutorial's slide fragments to a ViewPager2 and keeps the pager's page in step
 * with a bound selected slide. Items and SelectedChartTutorialSlideViewModel are binding targets.
 * Setting ViewPager2 registers a page-change callback that records the slide picked by a swipe and
 * raises SelectedChartTutorialSlideViewModelChanged for the binding. Each page is a
 * ChartTutorialSlide whose data context is the item at that position.
 */
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;
using AndroidX.ViewPager2.Widget;
using Common.Domain.MemoryProfiling;
using JetBrains.Annotations;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding.ExtensionMethods;
using System;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ChartTutorialFragmentStateAdapter : FragmentStateAdapter
    {
        #region variables
        
        private IUIThreadCollection<ITabViewModel> _items;
        private ITabViewModel _selectedChartTutorialSlideViewModel;
        private ViewPager2 _viewPager2;
        #endregion

        #region ctor

        public ChartTutorialFragmentStateAdapter(Fragment fragment) : base(fragment)
        {
        }
        #endregion
        
        #region properties
        
        /// <summary>
        /// The count is zero until Items is set. After that it comes from
        /// ChartTutorialSlideViewModelListFactory.TotalItemsCount, not from the collection.
        /// </summary>
        public override int ItemCount => Items is not null ? ChartTutorialSlideViewModelListFactory.TotalItemsCount : 0;
        
        [UsedImplicitly]
        public IUIThreadCollection<ITabViewModel> Items
        {
            get => _items;
            set
            {
                _items = value;
                // Tells the pager to rebuild its pages for the new list.
                NotifyDataSetChanged();
            }
        }

        [UsedImplicitly]
        public ITabViewModel SelectedChartTutorialSlideViewModel
        {
            get => _selectedChartTutorialSlideViewModel;
            set
            {
                _selectedChartTutorialSlideViewModel = value;

                // A value that is not in Items gives -1 and leaves the page unchanged. For
                // example, selecting the third item scrolls smoothly to position 2.
                var position = Items.GetPosition(value);
                if (position != -1)
                {
                    ViewPager2?.SetCurrentItem(position, smoothScroll: true);
                }
            }
        }

        public ViewPager2 ViewPager2
        {
            get => _viewPager2;
            set
            {
                _viewPager2 = value;
                
                // Each assignment registers a new Callback on the pager.
                _viewPager2?.RegisterOnPageChangeCallback(new Callback((position) =>
                {
                    if (ViewPager2 is not null)
                    {
                        // This writes the field, not the property, so a swipe does not trigger
                        // another SetCurrentItem; the event then lets the binding push the new
                        // slide to the view model.
                        _selectedChartTutorialSlideViewModel = Items?.ElementAtOrDefault(position);
                        SelectedChartTutorialSlideViewModelChanged?.Invoke(this, null);
                    }
                }));
            }
        }
        #endregion

        #region events

        [UsedImplicitly]
        public event EventHandler SelectedChartTutorialSlideViewModelChanged;

        #endregion
        
        #region methods

        public override Fragment CreateFragment(int position)
        {
            // An item that is not an IChartTutorialSlideViewModel gives the slide a null data
            // context.
            return new ChartTutorialSlide { DataContext = Items?.ElementAt(position) as IChartTutorialSlideViewModel };
        }
        #endregion
        
        #region add-on classes

        /// <summary>
        /// Adapts ViewPager2's page-change callback to an Action&lt;int&gt; and forwards only page
        /// selections.
        /// </summary>
        private class Callback : ViewPager2.OnPageChangeCallback
        {
            private readonly Action<int> _action;

            [UsedImplicitly]
            public Callback()
            {
                MemoryMonitorService.Add(this);
            }

            public Callback(Action<int> action)
            {
                _action = action;
            }

            ~Callback()
            {
                MemoryMonitorService.Remove();
            }

            public override void OnPageSelected(int position)
            {
                base.OnPageSelected(position);
                _action?.Invoke(position);
            }
        }
        #endregion
    }
}
