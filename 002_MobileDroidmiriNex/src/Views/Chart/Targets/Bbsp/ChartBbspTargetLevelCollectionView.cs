/*
 * Picks the view for each item in a layered level list. A level whose view model has no Title gets
 * a plain BbspLineLevelView, and so does a null view model. A titled level gets a
 * BbspDetailedLevelView. In every case the view model becomes that view's DataContext.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    [Register("mirinex.ChartBbspTargetLevelCollectionView")]
    public class ChartBbspTargetLevelCollectionView : LayeredItemsControl<IBbspLevelViewModel>
    {
        public ChartBbspTargetLevelCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override View CreateViewByViewModel(IBbspLevelViewModel viewModel)
        {
            return viewModel?.Title is null
                ? new BbspLineLevelView(Context) {DataContext = viewModel}
                : (View) new BbspDetailedLevelView(Context) {DataContext = viewModel};
        }
    }
}
