/*
 * Shows one startup performance measure as a list row: its title, kind, level, total elapsed time
 * and thread, plus a Details button. CreateBindings links the value views and the button to the
 * row's view model, and Localize writes fixed English captions into the title views and the
 * button. Each control property repeats FindViewById on every read, and every startup tab list
 * builds its rows with this holder.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.StartupPerformance;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup
{
    public class PerformanceMeasureViewHolder : BaseRecyclerViewHolder<IPerformanceMeasureViewModel>
    {
        #region Controls

        /// <summary>
        /// The controls come in title/value pairs. Localize fills the title views, and bindings
        /// fill the value views.
        /// </summary>
        TextView KindTitleTextView => FindViewById<TextView>(Resource.Id.kind_title_tv);
        TextView KindValueTextView => FindViewById<TextView>(Resource.Id.kind_value_tv);
        TextView LevelTitleTextView => FindViewById<TextView>(Resource.Id.level_title_tv);
        TextView LevelValueTextView => FindViewById<TextView>(Resource.Id.level_value_tv);
        TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_tv);
        TextView ElapsedTimeTitleTextView => FindViewById<TextView>(Resource.Id.elapsed_time_title_tv);
        TextView ElapsedTimeValueTextView => FindViewById<TextView>(Resource.Id.elapsed_time_value_tv);
        TextView ThreadTitleTextView => FindViewById<TextView>(Resource.Id.thread_title_tv);
        TextView ThreadValueTextView => FindViewById<TextView>(Resource.Id.thread_value_tv);
        Button ShowDetailsButton => FindViewById<Button>(Resource.Id.show_details_btn);
        #endregion

        public PerformanceMeasureViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            
        }

        /// <summary>
        /// Calls the base bindings first, then chains every row binding onto the same set.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPerformanceMeasureViewModel>, IPerformanceMeasureViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Kind and LevelWithChildren pass through ObjectToStringConverter to become text,
            // while Title, TotalElapsedTimeFormatted and Thread are bound directly. The button
            // follows ShowDetailsCommand for both its click and its enabled state.
            bindingSet.BindText(TitleTextView, model => model.Title)
                    .BindText(KindValueTextView, model => model.Kind, ObjectToStringConverter.Instance)
                    .BindText(LevelValueTextView, model => model.LevelWithChildren, ObjectToStringConverter.Instance)
                    .BindText(ElapsedTimeValueTextView, model => model.TotalElapsedTimeFormatted)
                    .BindText(ThreadValueTextView, model => model.Thread)
                    .BindClickAndEnability(ShowDetailsButton, model => model.ShowDetailsCommand);
        }

        /// <summary>
        /// Runs base localization before setting the captions. TitleTextView is left out because
        /// its text comes from the Title binding.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            ShowDetailsButton.Text = "Details";
            ElapsedTimeTitleTextView.Text = "Elapsed";
            LevelTitleTextView.Text = "Level";
            KindTitleTextView.Text = "Kind";
            ThreadTitleTextView.Text = "Thread";
        }
    }
}
