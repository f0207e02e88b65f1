/*
 * Binds one broker news row in a recycler list, the variant with a picture, to an
 * IBrokerNewsItemViewModel. CreateBindings adds title, time, summary and image bindings to the set
 * the base class has already filled, and a tap anywhere on the row runs ShowDetailsCommand.
 */
namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    using Android.Views;
    using Core.Framework.Extension.Extensions;
    using Mobile.Droid.miriNex.Extensions;
    using global::MvvmCross.Binding.BindingContext;
    using global::MvvmCross.Binding.Droid.BindingContext;
    using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
    using Android.Widget;

    public class BrokerMessageNewsWithImageViewHolder : BaseRecyclerViewHolder<IBrokerNewsItemViewModel>
    {
        /// <summary>
        /// Each view property calls FindViewById on every read and does not cache the result.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(2131231122);

        private TextView TimeTextView => FindViewById<TextView>(2131231121);

        private ImageView ImageView => FindViewById<ImageView>(2131231117);

        private TextView SummaryTextView => FindViewById<TextView>(2131231120);

        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(2131231116);

        public BrokerMessageNewsWithImageViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsItemViewModel>, IBrokerNewsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The image and its progress bar both read ImageViewModel.Image. The lambda yields
            // true while those bytes are null or empty, so the bar is tied to the picture not
            // having data yet.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value).BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)
                .BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image).BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindText(SummaryTextView, vm => vm.Summary);
        }
    }
}
