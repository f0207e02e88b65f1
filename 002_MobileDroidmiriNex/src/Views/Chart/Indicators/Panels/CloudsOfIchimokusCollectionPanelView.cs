/*
 * Item control that creates one IchimokuCloudsView for each Ichimoku clouds view model. It hands
 * the new view that view model's Senkou Span A and Senkou Span B cloud collections. This class
 * only overrides the view factory of its LayeredItemsControl base.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding.Attributes;
using Mobile.Droid.miriNex.Views.Chart.Indicators.IchimokuClouds;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    [Register("mirinex.CloudsOfIchimokusCollectionPanelView")]
    public class CloudsOfIchimokusCollectionPanelView : LayeredItemsControl<IIchimokuCloudsViewModel>
    {
        public CloudsOfIchimokusCollectionPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override View CreateViewByViewModel(IIchimokuCloudsViewModel viewModel)
        {
            var ichimokuCloudsView = new IchimokuCloudsView(Context, null);
            // The clouds are set up right after construction, before the view is returned to the
            // base class.
            ichimokuCloudsView.InitClouds(viewModel.SenkouSpanAClouds, viewModel.SenkouSpanBClouds);

            return ichimokuCloudsView;
        }
    }
}
