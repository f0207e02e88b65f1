/*
 * Displays a broker message that offers an order together with an image, using the same view model
 * type as the plain create-order holder. Title, time and summary are bound as text, and tapping
 * the row layout is wired to ShowDetailsCommand. The bytes in ImageViewModel.Image are bound into
 * an ImageView, while a progress bar stays visible until those bytes arrive. An
 * AutochartistTradeView takes TradeViewModel as its data context and trades places with a
 * not-applicable message according to IsSymbolApplicable. The attach and detach callbacks set and
 * clear the view model's IsInVisibleArea flag.
 */
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    public class BrokerMessageCreateOrderWithImageViewHolder :
        RecyclerViewHolderWithViewStub<IBrokerNewsCreateOrderItemViewModel>
    {
        public BrokerMessageCreateOrderWithImageViewHolder(
            View view, 
            global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Layout resource id supplied to the base class for this image variant; the view ids below
        /// must exist in it.
        /// </summary>
        protected override int ViewStubResourceId => 2131231112;

        protected override void OnUpdatePreview(IBrokerNewsCreateOrderItemViewModel viewModel)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IBrokerNewsCreateOrderItemViewModel>, IBrokerNewsCreateOrderItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The progress bar's converter returns true for null or empty bytes: null or a
            // zero-length array shows the spinner, and any non-empty array hides it while the
            // image binding shows the picture. IsSymbolApplicable true shows the trade view, and
            // false shows the message instead.
            bindingSet
                .BindText(TitleTextView, vm => vm.Title, MvxBindingMode.Default)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value, MvxBindingMode.Default)
                .BindText(SummaryTextView, vm => vm.Summary, MvxBindingMode.Default)
                .BindClickAndEnability(Layout, vm => vm.ShowDetailsCommand)
                .BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable)
                .BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable);
        }


        /// <summary>
        /// Sets the visibility flag once the base attach has run, skipping a null view model.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (ViewModel != null)
            {
                ViewModel.IsInVisibleArea = true;
            }
        }

        /// <summary>
        /// Clears the flag before the base detach runs.
        /// </summary>
        public override void OnDetachedFromWindow()
        {
            if (ViewModel != null)
            {
                ViewModel.IsInVisibleArea = false;
            }

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// The not-applicable message has no binding, so its text is set here from the localized
        /// strings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            SymbolIsNotApplicableTextView.Text = LocalizedStrings.MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }

        /// <summary>
        /// Every one of these properties calls FindViewById on each access.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(2131231111);
        private TextView TimeTextView => FindViewById<TextView>(2131231110);
        private TextView SummaryTextView => FindViewById<TextView>(2131231109);
        private ImageView ImageView => FindViewById<ImageView>(2131231106);
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(2131231105);
        /// <summary>
        /// The same id as the not-applicable text and trade view ids in the plain create-order
        /// holder, so both layouts must declare those views under these ids.
        /// </summary>
        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(2131231095);
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout Layout => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(2131231107);
        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(2131231101);
    }
}
