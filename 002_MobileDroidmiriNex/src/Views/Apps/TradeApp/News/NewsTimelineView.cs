/*
 * Full-screen news timeline. The recycler view gets the news template selector, its items, a
 * scroll position taken from the view model, and a selection index reported back to the view
 * model. When ShowNoEvents is true the list is hidden, and a localized empty-state text and image
 * are shown instead.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsTimelineView : BaseFullScreenFragment<INewsTimelineViewModel>
    {
        protected override int LayoutId => Resource.Layout.layout_news_timeline_fragment;

        #region Bindings
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<INewsTimelineViewModel>, INewsTimelineViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Installed ahead of the items binding, so the selector is already in place when the
            // first items arrive.
            NewsRecyclerView.SetItemTemplateSelector(new NewsItemTemplateSelector());
            bindingSet
                .BindItemsSource(NewsRecyclerView, vm => vm.Items)
                .BindIndexToScroll(NewsRecyclerView, vm => vm.IndexToScroll.Value)
                .BindInvertedVisibility(NewsRecyclerView, vm => vm.ShowNoEvents)
                .BindProperty(NewsRecyclerView, v => v.SelectedIndex, vm => vm.SelectedEventIndex, global::MvvmCross.Binding.MvxBindingMode.OneWayToSource)
                .BindVisibility(NoEventsTextView, vm => vm.ShowNoEvents)
                .BindVisibility(NoEventsImageView, vm => vm.ShowNoEvents);
        }
        #endregion Bindings

        protected override void Localize(View view)
        {
            base.Localize(view);
            NoEventsTextView.Text = MobileStrings.NoEventsForCurrentPeriod;
        }

        /// <summary>
        /// These lookups go through the fragment's root View on each access, so they only work once
        /// that view has been created.
        /// </summary>
        private DecoratedRecyclerView NewsRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.news_recycler_view);
        private TextView NoEventsTextView => View.FindViewById<TextView>(Resource.Id.no_events_text_view);
        private ImageView NoEventsImageView => View.FindViewById<ImageView>(Resource.Id.no_events_image_view);
    }
}
