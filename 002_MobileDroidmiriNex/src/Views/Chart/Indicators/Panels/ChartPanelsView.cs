/*
 * Vertical LinearLayout that stacks the main chart panel at child index 0 and one indicator panel
 * per item of a bound collection below it. The main panel has weight 1 and each indicator panel
 * weight 0.5. With two indicators the weights total 2, so the main panel takes half the height and
 * each indicator a quarter. Indicator children follow the collection through CollectionChanged:
 * adds append, removes find the view whose DataContext is the removed item, and a reset rebuilds
 * everything after index 0. The main panel is created only in OnAttachedToWindow.
 */
using System;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    [Register("mirinex.ChartPanelsView")]
    public class ChartPanelsView : LinearLayout
    {
        private ObservableCollectionWithAsserts<IIndicatorPanelViewModel> _indicators;
        private MainPanelView _mainPanelView;
        private IMainPanelViewModel _mainPanelViewModel;

        public ChartPanelsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        [MvxSetToNullAfterBinding]
        public IMainPanelViewModel MainPanelViewModel
        {
            get => _mainPanelViewModel;
            set
            {
                _mainPanelViewModel = value;
                // Before attach there is no main panel yet; the stored value is picked up by
                // CreateMainPanelView.
                if (_mainPanelView != null)
                    _mainPanelView.DataContext = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public ObservableCollectionWithAsserts<IIndicatorPanelViewModel> Indicators
        {
            get => _indicators;
            set
            {
                // The old collection is unsubscribed before the swap, so its later changes no
                // longer alter this layout.
                if (_indicators != null) _indicators.CollectionChanged -= OnIndicatorsCollectionChanged;
                _indicators = value;
                if (_indicators != null) _indicators.CollectionChanged += OnIndicatorsCollectionChanged;

                // If this runs before attach, the panels added here are removed and rebuilt by
                // OnAttachedToWindow.
                ResetIndicators();
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            Orientation = Orientation.Vertical;

            // All children are cleared so the new main panel lands at index 0, which
            // ResetIndicators relies on.
            RemoveViews(0, ChildCount);

            _mainPanelView = CreateMainPanelView();

            ResetIndicators();
        }

        private MainPanelView CreateMainPanelView()
        {
            // Height 0 with a weight lets the LinearLayout split the vertical space by weight.
            var mainPanelView = new MainPanelView(Context, null)
            {
                LayoutParameters = new LayoutParams(LayoutParams.MatchParent, 0)
                {
                    Weight = 1f
                },
                DataContext = MainPanelViewModel
            };
            AddView(mainPanelView);

            return mainPanelView;
        }

        private void OnIndicatorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New panels are appended after the existing children.
                    foreach (IIndicatorPanelViewModel indicatorPanelViewModel in e.NewItems)
                        AddIndicatorPanel(indicatorPanelViewModel);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (IIndicatorPanelViewModel indicatorPanelViewModel in e.OldItems)
                        RemoveIndicatorPanel(indicatorPanelViewModel);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    ResetIndicators();

                    break;
                default:
                    // Move, Replace and any other action throw.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void RemoveIndicatorPanel(IPanelViewModel panelViewModel)
        {
            // The match is by reference between the view's DataContext and the view model. The
            // method returns after the first removal, so the shifting indices are never reused.
            for (int viewIndex = 0; viewIndex < ChildCount; viewIndex++)
            {
                var panelView = GetChildAt(viewIndex) as IndicatorPanelView;
                if (panelView != null && panelView.DataContext == panelViewModel)
                {
                    RemoveViewAt(viewIndex);
                    return;
                }
            }
        }

        private void ResetIndicators()
        {
            // Child 0 is kept because it is the main panel.
            while (ChildCount > 1)
                RemoveViewAt(1);

            if (Indicators == null) return;

            foreach (var indicatorPanelViewModel in Indicators)
                AddIndicatorPanel(indicatorPanelViewModel);
        }

        private void AddIndicatorPanel(IIndicatorPanelViewModel indicatorPanelViewModel)
        {
            var panelView = new IndicatorPanelView(Context, null)
            {
                LayoutParameters = new LayoutParams(LayoutParams.MatchParent, 0)
                {
                    Weight = 0.5f
                }
            };
            AddView(panelView);

            // DataContext is assigned after the view has been added to the layout.
            panelView.DataContext = indicatorPanelViewModel;
        }
    }
}
