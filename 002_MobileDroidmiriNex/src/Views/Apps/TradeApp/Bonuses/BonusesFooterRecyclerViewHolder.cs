/*
 * Shows the footer row of the bonuses list. It binds four value text views to figures on the
 * nested bonuses page view model and fills four matching title views with localized strings.
 * CreateBindings and Localize each run the base version first and then add their own views.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesFooterRecyclerViewHolder : BaseRecyclerViewHolder<IMainBonusesTabViewModel>
    {
        public BonusesFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView,
            context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMainBonusesTabViewModel>, IMainBonusesTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each path reads through vm.BonusesPageViewModel, so the footer shows the page view
            // model's figures rather than properties of the tab view model itself.
            // MvxBindingMode.Default leaves the direction to the MvvmCross default for a
            // TextView's text.
            bindingSet.BindText(TotalBonusTextView, vm => vm.BonusesPageViewModel.TotalBonus, MvxBindingMode.Default);
            bindingSet.BindText(ActiveBonusTextView, vm => vm.BonusesPageViewModel.ActiveBonus, MvxBindingMode.Default);
            bindingSet.BindText(RatioTextView, vm => vm.BonusesPageViewModel.Ratio, MvxBindingMode.Default);
            bindingSet.BindText(ConvertedTextView, vm => vm.BonusesPageViewModel.Converted, MvxBindingMode.Default);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Titles are set once here as plain text and are not bound, so they do not follow
            // later changes to the strings.
            TotalBonusTitleTextView.Text = MobileStrings.TotalBonus;
            ActiveBonusTitleTextView.Text = MobileStrings.ActiveBonus;
            RatioTitleTextView.Text = MobileStrings.Ratio;
            ConvertedTitleTextView.Text = MobileStrings.Converted;
        }

        /// <summary>
        /// None of these properties caches its view: each access calls FindViewById again. Each
        /// resource id must match the id declared in the footer layout exactly as written.
        /// </summary>
        private TextView TotalBonusTitleTextView => FindViewById<TextView>(Resource.Id.textViewTotalBonusTilte);
        private TextView TotalBonusTextView => FindViewById<TextView>(Resource.Id.textViewTotalBonus);
        private TextView ActiveBonusTitleTextView => FindViewById<TextView>(Resource.Id.textViewActiveBonusTitle);
        private TextView ActiveBonusTextView => FindViewById<TextView>(Resource.Id.textViewActiveBonus);
        private TextView RatioTitleTextView => FindViewById<TextView>(Resource.Id.textViewRatioTitle);
        private TextView RatioTextView => FindViewById<TextView>(Resource.Id.textViewRatio);
        private TextView ConvertedTitleTextView => FindViewById<TextView>(Resource.Id.textViewConvertedTitle);
        private TextView ConvertedTextView => FindViewById<TextView>(Resource.Id.textViewConverted);
    }
}
