/*
 * Fills a full-screen chart sheet for a neutral Bbsp target with bound values and fixed labels.
 * The header texts (chart type, symbol, date/time), the resist and support prices, a display-all
 * switch and a details button are bound to sub-view-models reached through ContentViewModel. The
 * overrides give the generic BindableView base its layout id, its extra bindings and its label
 * texts.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Combiners;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp
{
    /// <summary>
    /// Register exposes the class to Java under this name, so layout XML can name it as a tag.
    /// </summary>
    [Register("mirinex.BbspNeutralTargetSheetView")]
    public sealed class BbspNeutralTargetSheetView :
        BindableView<BbspNeutralTargetSheetView, IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>>
    {
        public BbspNeutralTargetSheetView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This is the constructor Android uses when it inflates the view from XML with attributes.
        /// </summary>
        public BbspNeutralTargetSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Returning true turns on the base view's HasHideKeyboardOnTouchIfNotFocusedBehavior for
        /// this sheet.
        /// </summary>
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.chart_bbsp_neutral_target_sheet_view;

        /// <summary>
        /// The base bindings are kept by calling the base first. Every path then starts at
        /// ContentViewModel and goes through its HeaderViewModel, PricesViewModel or
        /// SettingsViewModel.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BbspNeutralTargetSheetView, IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The details button takes both its click and its enabled state from
            // ShowDetailsCommand in a single BindClickAndEnability call.
            bindingSet
                .BindText(TargetTermTextView, vm => vm.ContentViewModel.HeaderViewModel.ChartType)
                .BindText(SymbolNameTextView, vm => vm.ContentViewModel.HeaderViewModel.SymbolTitle)
                .BindText(DateTimeTextView, vm => vm.ContentViewModel.HeaderViewModel.DateTimeString)
                .BindText(ResistValueTextView, vm => vm.ContentViewModel.PricesViewModel.ResistPrice)
                .BindText(SupportValueTextView, vm => vm.ContentViewModel.PricesViewModel.SupportPrice)
                .BindChecked(DisplayAllSwitch, vm => vm.ContentViewModel.SettingsViewModel.DisplayAllLevels)
                .BindClickAndEnability(ShowDetailsImageButton, vm => vm.ContentViewModel.HeaderViewModel.ShowDetailsCommand);
        }

        /// <summary>
        /// Sets the label texts that are not bound. The resist and support titles are fixed English
        /// literals, while the switch label comes from MobileStrings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            ResistTitleTextView.Text = 
                "Resist";
            
            SupportTitleTextView.Text = 
                "Support";
            
            DisplayAllTextView.Text = 
                MobileStrings.DisplayAllSupportResistances;
        }
        
        /// <summary>
        /// Each of these properties calls FindViewById on every access, so the control is found
        /// again in the inflated layout each time it is read rather than being cached.
        /// </summary>
        private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.TargetTermTextView);
        
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.SymbolNameTextView);
        
        private TextView DateTimeTextView => FindViewById<TextView>(Resource.Id.DateTimeTextView);
        
        private TextView ResistTitleTextView => FindViewById<TextView>(Resource.Id.ResistTitleTextView);
        
        private TextView SupportTitleTextView => FindViewById<TextView>(Resource.Id.SupportTitleTextView);
        
        private TextView ResistValueTextView => FindViewById<TextView>(Resource.Id.ResistValueTextView);
        
        private TextView SupportValueTextView => FindViewById<TextView>(Resource.Id.SupportValueTextView);
        
        private TextView DisplayAllTextView => FindViewById<TextView>(Resource.Id.DisplayAllTextView);
        
        private SwitchCompat DisplayAllSwitch => FindViewById<SwitchCompat>(Resource.Id.DisplayAllSwitch);
        
        private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.ShowDetailsImageButton);
    }
}
