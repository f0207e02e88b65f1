/*
 * Displays the chart's price alerts in a full-screen fragment built around a decorated recycler
 * view with a header, item rows and a footer. A progress bar is shown while the list is loading.
 * The header is bound to the whole view model and the footer to its list view model. Separate
 * holder creators for header, footer and items are registered once the layout exists. Before
 * binding, the can't-edit notification is hidden and lazy binding is requested.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Activity = AndroidX.AppCompat.App.AppCompatActivity;

namespace Mobile.Droid.miriNex.Views.Chart.PriceAlerts
{
    public class PriceAlertsView : BaseFullScreenFragment<IChartPriceAlertsViewModel>
    {
        /// <summary>
        /// These lookups run on each access through the fragment's FindViewById extension, so they
        /// need the inflated layout.
        /// </summary>
        private SmallProgressBar ProgressBar =>
            this.FindViewById<SmallProgressBar>(Resource.Id.priceAlertsProgressBar);

        private DecoratedRecyclerView RecyclerView =>
            this.FindViewById<DecoratedRecyclerView>(Resource.Id.priceAlertsRecyclerView);

        private ConstraintLayout CantEditNotification =>
            this.FindViewById<ConstraintLayout>(Resource.Id.priceAlerts_CantEditNotification);

        protected override int LayoutId { get; } = Resource.Layout.price_alerts_view;

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IChartPriceAlertsViewModel>, IChartPriceAlertsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindHeaderContext(RecyclerView, vm => vm);
            bindingSet.BindItemsSource(RecyclerView, vm => vm.ListViewModel.Items);
            bindingSet.BindFooterContext(RecyclerView, vm => vm.ListViewModel);
            // The progress bar follows the loading status of the inner list view model, not a flag
            // on the outer view model.
            bindingSet.BindVisibility(ProgressBar, vm => vm.ListViewModel.LoadingStatusViewModel.IsLoading);
        }


        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Each creator sets which holder type wraps an item view in its section. Registering
            // them here, after the layout exists, lets the RecyclerView lookup succeed.
            RecyclerView.SetHeaderViewHolderCreator((itemView, context) => new PriceAlertsHeaderRecyclerViewHolder(
                itemView,
                context));

            RecyclerView.SetFooterViewHolderCreator((itemView, context) => new PriceAlertsFooterRecyclerViewHolder(
                itemView,
                context));

            RecyclerView.SetViewHolderCreator((itemView, context) => new PriceAlertsRecyclerViewHolder(
                itemView,
                context));
        }

        public override BindMode Prebind(IChartPriceAlertsViewModel viewModel)
        {
            // The base result is discarded: CantEditNotification starts hidden, and Lazy is
            // returned whatever the base call would choose.
            base.Prebind(viewModel);

            CantEditNotification.Visibility = ViewStates.Gone;
            return BindMode.Lazy;
        }
    }
}
