/*
 * Renders the footer row of the price-alerts list, whose binding context is the whole list view
 * model rather than a single alert. It wires the Cancel All button to the list's cancel-all
 * command and shows or hides the entire footer according to the list's IsCancelAllVisible flag.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Connection;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Xamarin.Essentials;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    public class PriceAlertsFooterRecyclerViewHolder : BaseRecyclerViewHolder<IPriceAlertsListViewModel>
    {
        public PriceAlertsFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Looked up by id on every access, not cached.
        /// </summary>
        private Button CancelAllButton => FindViewById<Button>(Resource.Id.CancelAllButton);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPriceAlertsListViewModel>, IPriceAlertsListViewModel> bindingSet)
        {
            // The visibility binding targets the whole footer view passed in, not just the button.
            bindingSet.BindClickAndEnability(CancelAllButton, vm => vm.CancelAllCommand)
                .BindVisibility(view, vm => vm.IsCancelAllVisible, converter: TrueToVisibleFalseToGoneConverter.Instance);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            CancelAllButton.Text = MobileStrings.CancelAll;
        }
    }
}
