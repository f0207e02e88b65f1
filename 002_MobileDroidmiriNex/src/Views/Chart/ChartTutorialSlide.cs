/*
 * Renders one chart tutorial slide: a title, a subtitle and a Lottie animation, each bound to the
 * slide's view model. ChartTutorialFragmentStateAdapter creates each slide and sets its data
 * context.
 */
using Android.Views;
using Android.Widget;
using Com.Airbnb.Lottie;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ChartTutorialSlide : BaseFragment<IChartTutorialSlideViewModel>
    {
        #region properties
        
        protected override int LayoutId => Resource.Layout.ChartTutorialSlide;

        /// <summary>
        /// These are found through View on each access, so they work only once the fragment's view
        /// exists.
        /// </summary>
        private LottieAnimationView LottieAnimationView => View.FindViewById<LottieAnimationView>(Resource.Id.animationView);

        private TextView TitleTextView => View.FindViewById<TextView>(Resource.Id.titleTextView);
        
        private TextView SubtitleTextView => View.FindViewById<TextView>(Resource.Id.subtitleTextView);
        #endregion
        
        #region methods

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IChartTutorialSlideViewModel>, IChartTutorialSlideViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The title and subtitle are plain text bindings, and the animation is picked by its
            // file name in the view model.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindText(SubtitleTextView, vm => vm.Subtitle)
                      .BindAnimation(LottieAnimationView, vm => vm.LottieFileName);
        }
        #endregion
    }
}
