/*
 * Binds a broker message row with a picture that also offers the affected symbols, using an
 * IBrokerNewsAffectedSymbolsItemViewModel. It combines the image and progress bar bindings of the
 * news-with-image row with the second command button of the affected-symbols row. Localize
 * supplies the button caption.
 */
namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    using Android.Views;
    using Core.Framework.Extension.Extensions;
    using Mobile.Droid.miriNex.Extensions;
    using global::MvvmCross.Binding.BindingContext;
    using global::MvvmCross.Binding.Droid.BindingContext;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
    using Android.Widget;

    public class BrokerMessageOpenAffectedSymbolsWithImageViewHolder : BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>
    {
        private TextView TitleTextView => FindViewById<TextView>(2131231081);

        private TextView TimeTextView => FindViewById<TextView>(2131231080);

        private ImageView ImageView => FindViewById<ImageView>(2131231076);

        private TextView SummaryTextView => FindViewById<TextView>(2131231079);

        /// <summary>
        /// The progress bar shares ImageViewModel.Image with the ImageView. Its visibility comes
        /// from that value rather than from a separate loading flag.
        /// </summary>
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(2131231075);

        private Button ViewAffectedSymbolsButton => FindViewById<Button>(2131231082);

        public BrokerMessageOpenAffectedSymbolsWithImageViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>, IBrokerNewsAffectedSymbolsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The image bytes go through BindImageFromByteArray. The bar's lambda gives true while
            // the array is null or empty, so both views change together when Image changes. The
            // row tap and the button run separate commands.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value).BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)
                .BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image).BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand);
        }

        protected override void Localize(View view)
        {
            // The base class localizes first, and then the button text is set from MobileStrings.
            base.Localize(view);

            ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
        }
    }
}
