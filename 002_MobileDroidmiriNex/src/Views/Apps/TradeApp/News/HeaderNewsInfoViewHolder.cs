/*
 * Row holder that binds the header view model's Title to the row's single title text.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.News;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    /// <summary>
    /// The day heading over that day's events on the timeline.
    /// </summary>
    public class HeaderNewsInfoViewHolder : BaseRecyclerViewHolder<IHeaderNewsInfoViewModel>
    {
        /// <summary>
        /// Passes the inflated row and the binding context to the base holder unchanged.
        /// </summary>
        public HeaderNewsInfoViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Looked up by id on every access, so the row layout must contain header_news_info_title.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.header_news_info_title);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IHeaderNewsInfoViewModel>, IHeaderNewsInfoViewModel> bindingSet)
        {
            // Keeps the base holder's bindings before adding the title binding.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
        }
    }
}
