/*
 * Shows one Autochartist entry in the blotter list, binding its fields to the entry's view model.
 * The layout comes from the base holder's view stub. CreateBindings wires chart image, direction,
 * length, quality, settings and trade controls. The window attach and detach callbacks keep the
 * view model's IsInVisibleArea flag in step with whether the row is on screen. Localize fills the
 * static captions.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class AutochartistItemViewHolder : RecyclerViewHolderWithViewStub<IAutochartistItemViewModel>
    {
        public AutochartistItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Layout resource returned to the base class for this holder's view stub.
        /// </summary>
        protected override int ViewStubResourceId => Resource.Layout.items_autochartist;

        /// <summary>
        /// Each of these expression-bodied properties calls FindViewById again on every access, so
        /// nothing is cached between calls.
        /// </summary>
        private ConstraintLayout Layout => FindViewById<ConstraintLayout>(Resource.Id.layout);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.chartImageView);

        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.chartImageProgressBar);

        private TextView DirectionTitleTextView =>
            FindViewById<TextView>(Resource.Id.directionTitleTextView);

        private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.directionImageView);

        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.directionTextView);

        private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.lengthTitleTextView);

        private TextView LengthTextView => FindViewById<TextView>(Resource.Id.lengthTextView);

        private TextView QualityTitleTextView => FindViewById<TextView>(Resource.Id.qualityTitleTextView);

        private TextView QualityNaTextView => FindViewById<TextView>(Resource.Id.qualityNATextView);

        private AppCompatImageButton SettingsButton =>
            FindViewById<AppCompatImageButton>(Resource.Id.settingsImageButton);

        private ProgressBarCanvasView QualityCanvasView =>
            FindViewById<ProgressBarCanvasView>(Resource.Id.qualityCanvasView);

        private TextView SymbolIsNotApplicableTextView =>
            FindViewById<TextView>(Resource.Id.symbolIsNotApplicableTextView);

        private AutochartistTradeView AutochartistTradeView =>
            FindViewById<AutochartistTradeView>(Resource.Id.autochartistTradeView);

        protected override void OnUpdatePreview(IAutochartistItemViewModel viewModel)
        {
        }

        protected override void CreateBindings(
            global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<
                RecyclerViewHolderWithViewStub<IAutochartistItemViewModel>, IAutochartistItemViewModel>
                bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each chained call returns the same binding set, so all bindings register on the one
            // set passed in by the base.
            bindingSet.BindClickAndEnability(Layout, vm => vm.ShowDetailsCommand)
                .BindClickAndEnability(SettingsButton, vm => vm.ShowSettingsCommand)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindImageFromByteArray(ImageView, vm => vm.AutochartistViewModel.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.AutochartistViewModel.ImageViewModel.Image,
                    image => image.IsNullOrEmpty())
                .BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString)
                .BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction,
                    NullToGoneNotNullToVisibleConverter.Instance)
                .BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction,
                    DirectionToImageConverter.Instance)
                .BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString)
                .BindVisibility(QualityCanvasView, vm => vm.AutochartistViewModel.Quality,
                    NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(QualityNaTextView, vm => vm.AutochartistViewModel.Quality,
                    NullToVisibleNotNullToGoneConverter.Instance)
                .BindProgressBarValue(QualityCanvasView, vm => vm.AutochartistViewModel.Quality)
                .BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable)
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable);

            // Seeds the flag from the current attach state, because a view model bound while the
            // row is already attached gets no further attach callback to set it.
            if (ViewModel is not null)
            {
                ViewModel.IsInVisibleArea = IsAttachedToWindow;
            }
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (ViewModel is not null)
            {
                // The row has entered the window, so the view model is marked as visible.
                ViewModel.IsInVisibleArea = true;
            }
        }

        public override void OnDetachedFromWindow()
        {
            // Cleared before the base call so the view model stops treating the row as visible
            // before any base detach handling runs.
            if (ViewModel is not null)
            {
                ViewModel.IsInVisibleArea = false;
            }

            base.OnDetachedFromWindow();
        }

        protected override void Localize()
        {
            base.Localize();
            // Each title is passed through the shared _0_WithColon format string with the
            // localized word as its argument, instead of building the caption by concatenation.
            DirectionTitleTextView.Text =
                string.Format(LocalizedStrings.MobileStrings._0_WithColon, LocalizedStrings.MobileStrings.Direction);
            LengthTitleTextView.Text =
                string.Format(LocalizedStrings.MobileStrings._0_WithColon, LocalizedStrings.MobileStrings.Length);
            QualityTitleTextView.Text =
                string.Format(LocalizedStrings.MobileStrings._0_WithColon, LocalizedStrings.MobileStrings.Quality);
            // These captions take the localized strings as they are, without the colon format.
            QualityNaTextView.Text = LocalizedStrings.MobileStrings.NA;
            SymbolIsNotApplicableTextView.Text =
                LocalizedStrings.MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }
    }
}
