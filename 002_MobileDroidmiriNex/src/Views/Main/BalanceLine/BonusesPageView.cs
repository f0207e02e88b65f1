/*
 * Shows four bonus figures (total, active, converted and ratio) as pairs of header and value text
 * views. CreateBindings binds each value view's text to the matching view model property. Localize
 * sets the headers straight from MobileStrings, so the headers do not follow the view model. Views
 * are looked up by resource id on each property access and come back null if the layout lacks that
 * id.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    /// <summary>
    /// Exposes the class to Java under the attribute's name so layout XML can reference it.
    /// </summary>
    [Register("ctrader.BonusesPageView")]
    public class BonusesPageView : BindableView<BonusesPageView, IBonusesPageViewModel>
    {
        public BonusesPageView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.MainMenu_BalanceLine_BonusesPageView;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BonusesPageView, IBonusesPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Only text is bound here; no binding in this view changes these views' colors or
            // visibility.
            bindingSet
                .BindText(TotalBonusValue, vm => vm.TotalBonus)
                .BindText(ActiveBonusValue, vm => vm.ActiveBonus)
                .BindText(ConvertedValue, vm => vm.Converted)
                .BindText(RatioValue, vm => vm.Ratio);
        }

        protected override void Localize()
        {
            // The headers take the localized strings as they are, with no currency suffix line.
            this.TotalBonusHeader.Text = MobileStrings.TotalBonus;
            this.ActiveBonusHeader.Text = MobileStrings.ActiveBonus;
            this.ConvertedHeader.Text = MobileStrings.Converted;
            this.RatioHeader.Text = MobileStrings.Ratio;
        }

        private TextView TotalBonusHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_TotalBonusHeaderTextView);
        private TextView TotalBonusValue => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_TotalBonusValueTextView);

        private TextView ActiveBonusHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_ActiveBonusHeaderTextView);
        private TextView ActiveBonusValue => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_ActiveBonusValueTextView);

        private TextView ConvertedHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_ConvertedHeaderTextView);
        private TextView ConvertedValue => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_ConvertedValueTextView);

        private TextView RatioHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_RatioHeaderTextView);
        private TextView RatioValue => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BonusesPage_RatioValueTextView);
    }
}
