/*
 * Displays a plain broker news item with no trade view, image or visibility tracking. Title, time
 * and summary text are bound to an IBrokerNewsItemViewModel, and tapping anywhere on the item view
 * is wired to ShowDetailsCommand.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    public class BrokerMessageNewsViewHolder : 
        BaseRecyclerViewHolder<IBrokerNewsItemViewModel>
    {
        public BrokerMessageNewsViewHolder(
            View view, 
            global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// This base overload also receives the view; the click binds to ItemView itself rather
        /// than an inner layout, so the whole row is the touch target.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsItemViewModel>, IBrokerNewsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(TitleTextView, vm => vm.Title, MvxBindingMode.Default)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value, MvxBindingMode.Default)
                .BindText(SummaryTextView, vm => vm.Summary, MvxBindingMode.Default)
                .BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// Each property repeats the FindViewById lookup on every access.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(2131231089);
        private TextView TimeTextView => FindViewById<TextView>(2131231088);
        private TextView SummaryTextView => FindViewById<TextView>(2131231087);
    }
}
