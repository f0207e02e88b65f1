/*
 * Shows the details of one performance measurement inside a full-screen fragment: its kind, level,
 * elapsed time, thread, own time, inner-measure time and backtrace. CreateBindings wires each
 * value text view to the view model and feeds the inner measures to a recycler view. That recycler
 * view uses PerformanceMeasureViewHolder rows. Localize fills the fixed caption next to each
 * value. The single HasInnerMeasures flag shows or hides the inner-measure list, its caption and
 * the inner-time row together.
 */
using Mobile.Droid.miriNex.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup
{
    public class PerformanceMeasureDetailsView : BaseFullScreenFragment<IPerformanceMeasureDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_performance_measurement_details;

        /// <summary>
        /// Each of these view properties calls FindViewById on every access, so they resolve only
        /// once the fragment's layout exists.
        /// </summary>
        private TextView LevelTitleTextView => FindViewById<TextView>(Resource.Id.levelTitleTextView);

        private TextView LevelValueTextView => FindViewById<TextView>(Resource.Id.levelValueTextView);

        private TextView KindTitleTextView => FindViewById<TextView>(Resource.Id.kindTitleTextView);

        private TextView KindValueTextView => FindViewById<TextView>(Resource.Id.kindValueTextView);

        private TextView ElapsedTimeTitleTextView => FindViewById<TextView>(Resource.Id.elapsedTimeTitleTextView);

        private TextView ElapsedTimeValueTextView => FindViewById<TextView>(Resource.Id.elapsedTimeValueTextView);

        private TextView BacktraceTitleTextView => FindViewById<TextView>(Resource.Id.backtraceTitleTextView);

        private TextView BackTraceValueTextView => FindViewById<TextView>(Resource.Id.backTraceValueTextView);

        private TextView ThreadTitleTextView => FindViewById<TextView>(Resource.Id.threadTitleTextView);

        private TextView ThreadValueTextView => FindViewById<TextView>(Resource.Id.threadValueTextView);

        private TextView OwnTimeTitleTextView => FindViewById<TextView>(Resource.Id.ownTimeTitleTextView);

        private TextView OwnTimeValueTextView => FindViewById<TextView>(Resource.Id.ownTimeValueTextView);

        private TextView InnerMeasuresTimeTitleTextView => FindViewById<TextView>(Resource.Id.innerMeasuresTimeTitleTextView);

        private TextView InnerMeasuresTimeValueTextView => FindViewById<TextView>(Resource.Id.innerMeasuresTimeValueTextView);

        /// <summary>
        /// Inner measures use DecoratedRecyclerView rather than a plain TextView, which is why the
        /// row factory and items-source binding below target it.
        /// </summary>
        private DecoratedRecyclerView InnerMeasuresRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.innerMeasuresRecyclerView);

        private TextView InnerMeasuresRecyclerTitleTextView => FindViewById<TextView>(Resource.Id.innerMeasuresRecyclerTitleTextView);

        protected override void CreateBindings(
            global::Android.Views.View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IPerformanceMeasureDetailsViewModel>, IPerformanceMeasureDetailsViewModel> bindingSet)
        {
            // The base bindings are added first, and this class appends its own to the same
            // binding set.
            base.CreateBindings(view, bindingSet);

            // Registers the row factory so each item from InnerMeasureViewModels is shown by a
            // PerformanceMeasureViewHolder built from the inflated item view and context.
            InnerMeasuresRecyclerView.SetViewHolderCreator(
                (itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

            // Kind and LevelWithChildren pass through ObjectToStringConverter, while the other
            // text bindings take the view-model value as is. Most values come from the nested
            // MeasureViewModel, but own time, inner time and backtrace are read from the details
            // view model itself.
            bindingSet
                .BindText(
                    KindValueTextView,
                    model => model.MeasureViewModel.Kind,
                    ObjectToStringConverter.Instance)
                .BindText(
                    LevelValueTextView,
                    model => model.MeasureViewModel.LevelWithChildren,
                    ObjectToStringConverter.Instance)
                .BindText(
                    ElapsedTimeValueTextView,
                    model => model.MeasureViewModel.TotalElapsedTimeFormatted)
                .BindText(
                    ThreadValueTextView,
                    model => model.MeasureViewModel.Thread)
                .BindText(
                    OwnTimeValueTextView,
                    model => model.OwnTimeFormatted)
                .BindText(
                    InnerMeasuresTimeValueTextView,
                    model => model.InnerMeasuresTimeFormatted)
                .BindVisibility(
                    InnerMeasuresRecyclerView,
                    model => model.HasInnerMeasures)
                .BindVisibility(
                    InnerMeasuresRecyclerTitleTextView,
                    model => model.HasInnerMeasures)
                .BindText(
                    BackTraceValueTextView,
                    model => model.Backtrace)
                .BindItemsSource(
                    InnerMeasuresRecyclerView,
                    vm => vm.InnerMeasureViewModels)
                .BindVisibility(
                    InnerMeasuresTimeTitleTextView,
                    model => model.HasInnerMeasures)
                .BindVisibility(
                    InnerMeasuresTimeValueTextView,
                    model => model.HasInnerMeasures);
        }

        /// <summary>
        /// The captions are fixed English literals, not localized strings; only the value texts
        /// change with the bound data.
        /// </summary>
        protected override void Localize(global::Android.Views.View view)
        {
            base.Localize(view);

            ElapsedTimeTitleTextView.Text = "Elapsed";
            LevelTitleTextView.Text = "Level";
            KindTitleTextView.Text = "Kind";
            ThreadTitleTextView.Text = "Thread";
            OwnTimeTitleTextView.Text = "Own Time";
            InnerMeasuresTimeTitleTextView.Text = "Inner Measures Time";
            BacktraceTitleTextView.Text = "Backtrace";
            InnerMeasuresRecyclerTitleTextView.Text = "Inner Measures";
        }
    }
}
