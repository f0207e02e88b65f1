/*
 * Displays a broker message that offers an order as a recycler item. Its title, time and summary
 * text are bound to an IBrokerNewsCreateOrderItemViewModel, and tapping the row layout is wired to
 * ShowDetailsCommand. A nested AutochartistTradeView takes the item's TradeViewModel as its data
 * context. IsSymbolApplicable decides whether that trade view or an explanatory message is shown.
 * The view model's IsInVisibleArea flag follows the holder's window attachment: it is seeded when
 * bindings are created, then set and cleared by the attach and detach callbacks.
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
    public class BrokerMessageCreateOrderViewHolder :
        RecyclerViewHolderWithViewStub<IBrokerNewsCreateOrderItemViewModel>
    {
        public BrokerMessageCreateOrderViewHolder(
            View view, 
            global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Layout resource id supplied to the base class through this override; the ids looked up
        /// by the properties below are expected to exist in that layout.
        /// </summary>
        protected override int ViewStubResourceId => 2131231098;

        protected override void OnUpdatePreview(IBrokerNewsCreateOrderItemViewModel viewModel)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IBrokerNewsCreateOrderItemViewModel>, IBrokerNewsCreateOrderItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Both visibility bindings read IsSymbolApplicable, one inverted, so exactly one of
            // the two views shows: true shows the trade view and hides the message, false does the
            // reverse.
            bindingSet
                .BindText(TitleTextView, vm => vm.Title, MvxBindingMode.Default)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value, MvxBindingMode.Default)
                .BindText(SummaryTextView, vm => vm.Summary, MvxBindingMode.Default)
                .BindClickAndEnability(Layout, vm => vm.ShowDetailsCommand)
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable)
                .BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable);

            // Seeds the flag from the current attachment state, since the attach and detach
            // callbacks only report later changes; nothing is set while no view model is bound.
            if (ViewModel != null)
            {
                ViewModel.IsInVisibleArea = IsAttachedToWindow;
            }
        }

        /// <summary>
        /// Marks the item as on screen after the base attach has run; a null view model is skipped.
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
        /// Clears the flag before the base detach runs, again skipping a null view model.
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
        /// The not-applicable message has no binding, so its text comes from the localized strings
        /// here, after the base localization.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            SymbolIsNotApplicableTextView.Text = LocalizedStrings.MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }

        /// <summary>
        /// Each of these expression-bodied properties calls FindViewById again on every access
        /// instead of storing the view.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(2131231097);
        private TextView TimeTextView => FindViewById<TextView>(2131231096);
        private TextView SummaryTextView =>  FindViewById<TextView>(2131231094);
        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(2131231095);
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout Layout => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(2131231092);
        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(2131231101);
        
    }
}
