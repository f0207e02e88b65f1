/*
 * Shows a strategy's fees and conditions as four title and value pairs. Each value text view is
 * bound to an already formatted string on the view model, so it updates whenever that string
 * changes. The titles are not bound: Localize sets them once from localized strings. No number
 * formatting is done here.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;

/// <summary>
/// Register exposes the class to layout XML under a fixed Java name.
/// </summary>
[Register("ctrader.StartCopyingFeesView")]
public class StartCopyingFeesView : BindableConstraintView<StartCopyingFeesView, IStartCopyingFeesViewModel>
{
    public StartCopyingFeesView(Context context) : base(context)
    {
    }


    /// <summary>
    /// Android uses this constructor when the view is declared in a layout file with attributes.
    /// </summary>
    public StartCopyingFeesView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.StartCopyingFeesView;

    /// <summary>
    /// Each of these properties repeats FindViewById on every access, and every id must exist in
    /// the StartCopyingFeesView layout or the lookup returns null.
    /// </summary>
    private TextView FeesTitle => FindViewById<TextView>(Resource.Id.feesTitle);

    private TextView MinInvestmentTitle => FindViewById<TextView>(Resource.Id.minInvestmentTitle);

    private TextView MinInvestmentValue => FindViewById<TextView>(Resource.Id.minInvestmentValue);

    private TextView PerformanceFeeTitle => FindViewById<TextView>(Resource.Id.performanceFeeTitle);

    private TextView PerformanceFeeValue => FindViewById<TextView>(Resource.Id.performanceFeeValue);

    private TextView ManagementFeeTitle => FindViewById<TextView>(Resource.Id.managementFeeTitle);

    private TextView ManagementFeeValue => FindViewById<TextView>(Resource.Id.managementFeeValue);

    private TextView VolumeFeeTitle => FindViewById<TextView>(Resource.Id.volumeFeeTitle);

    private TextView VolumeFeeValue => FindViewById<TextView>(Resource.Id.volumeFeeValue);

    protected override void CreateBindings(
        MvxFluentBindingDescriptionSet<StartCopyingFeesView, IStartCopyingFeesViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The calls are chained on the same binding set. The volume fee value is bound to
        // CommissionRateString, not to a property named after volume.
        bindingSet
            .BindText(MinInvestmentValue, vm => vm.MinInvestmentString)
            .BindText(PerformanceFeeValue, vm => vm.PerformanceFeeString)
            .BindText(ManagementFeeValue, vm => vm.ManagementFeeString)
            .BindText(VolumeFeeValue, vm => vm.CommissionRateString);
    }

    /// <summary>
    /// Only the static titles are set here, because their text does not depend on the view model.
    /// </summary>
    protected override void Localize()
    {
        base.Localize();

        FeesTitle.Text = MobileStrings.FeesAndConditions;
        MinInvestmentTitle.Text = MobileStrings.MinInvestment;
        PerformanceFeeTitle.Text = MobileStrings.PerformanceFeeColon;
        ManagementFeeTitle.Text = MobileStrings.ManagementFeeColon;
        VolumeFeeTitle.Text = MobileStrings.VolumeFee;
    }
}
