/*
 * Holder for target blotter items, whose views come from the stub layout named by
 * ViewStubResourceId. Bindings show time, title, story text and term, and hand the trade view
 * model to a child trade view. The trade view is shown when that model exists; otherwise the
 * not-applicable text is shown. A progress bar stays visible until image bytes arrive. The content
 * view model's IsInVisibleArea flag follows attach and detach and is re-synced whenever bindings
 * are built.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.ValueSources;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class TargetItemViewHolder : RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>
    {
        public TargetItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Every view property searches ItemView again on each access; nothing is cached.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(2131231341);

        private TextView TimeTextView => FindViewById<TextView>(2131231340);

        private TextView TradingCentralTitleTextView => FindViewById<TextView>(2131231342);

        private TextView TermTextView => FindViewById<TextView>(2131231339);

        private TextView StoryTitleTextView => FindViewById<TextView>(2131231336);

        private TextView StorySummaryTextView => FindViewById<TextView>(2131231335);

        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(2131231337);

        private AppCompatImageButton SettingsButton => FindViewById<AppCompatImageButton>(2131231333);

        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(2131231338);

        private ImageView ImageView => FindViewById<ImageView>(2131231332);

        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(2131231331);

        protected override int ViewStubResourceId => 2131231343;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>, ITargetBlotterItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(StoryTitleTextView, vm => vm.ContentViewModel.StoryTitle)
                .BindText(StorySummaryTextView, vm => vm.ContentViewModel.StorySummary)
                .BindDataContext<RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>, ITargetBlotterItemViewModel, ITargetTradeViewModel, ITargetTradeViewModel>(TargetTradeView, vm => vm.ContentViewModel.TradeViewModel)
                .BindVisibility(TargetTradeView, vm => vm.ContentViewModel.TradeViewModel, vm => vm != null)
                .BindVisibility(SymbolIsNotApplicableTextView, vm => vm.ContentViewModel.TradeViewModel, vm => vm == null)
                .BindImageFromByteArray(ImageView, vm => vm.ContentViewModel.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.ContentViewModel.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindText(TermTextView, vm => vm.ContentViewModel.Term)
                .BindClickAndEnability<RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>, ITargetBlotterItemViewModel>(ItemView, vm => vm.ContentViewModel.ShowDetailsCommand)
                .BindClickAndEnability<RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>, ITargetBlotterItemViewModel>(SettingsButton, vm => vm.ContentViewModel.ShowSettingsCommand);
            // Bind can run later from the scheduler or again from RestoreBindings, perhaps with a
            // new data context, so the flag is copied from the current attach state.
            if (ViewModel != null) { ViewModel.ContentViewModel.IsInVisibleArea = IsAttachedToWindow; }
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Set after base attach; the null check covers a holder with no data context yet.
            if (ViewModel != null){ ViewModel.ContentViewModel.IsInVisibleArea = true; }
        }

        public override void OnDetachedFromWindow()
        {
            // Cleared before base detach, which cancels pending work and drops the culture
            // listener.
            if (ViewModel != null){ ViewModel.ContentViewModel.IsInVisibleArea = false; }
            base.OnDetachedFromWindow();
        }

        protected override void OnUpdatePreview(ITargetBlotterItemViewModel viewModel)
        {
        }

        protected override void Localize()
        {
            base.Localize();
            // These two texts are set in code rather than bound, so they are refreshed only by
            // Localize, which runs on attach and on culture change.
            TradingCentralTitleTextView.Text = MobileStrings.TradingCentral;
            SymbolIsNotApplicableTextView.Text = MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }
    }
}
