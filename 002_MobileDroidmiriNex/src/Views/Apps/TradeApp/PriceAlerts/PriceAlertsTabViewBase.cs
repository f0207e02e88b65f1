/*
 * Shared base for price-alert tab fragments, which fixes the layout, the bindings and the recycler
 * view holders while leaving the concrete view model type open. The recycler gets a header bound
 * to the tab view model, items and footer bound to its ListViewModel, and a progress bar that
 * follows that list's loading flag. A notification strip shows the tab's info message. The holder
 * creators are installed once the layout exists, and the bindings then feed the recycler its data.
 */
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    public abstract class PriceAlertsTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, IPriceAlertsTabViewModel
    {
        protected override int LayoutId => Resource.Layout.PriceAlertsTabView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The header is bound to the tab view model itself; the `as` cast yields null if a
            // concrete view model does not implement INotifyPropertyChanged.
            bindingSet.BindHeaderContext(RecyclerView, vm => vm as INotifyPropertyChanged)
                .BindItemsSource(RecyclerView, vm => vm.ListViewModel.Items)
                .BindFooterContext(RecyclerView, vm => vm.ListViewModel)
                .BindVisibility(ProgressBar, vm => vm.ListViewModel.LoadingStatusViewModel.IsLoading);

            bindingSet.BindText(CantEditNotificationText, vm => vm.TabInfoMessage)
                .BindOneWay(CantEditNotification, (ConstraintLayout v, string message) => v.Visibility = string.IsNullOrEmpty(message).ToInvertedViewState(),
                    (TViewModel vm) => vm.TabInfoMessage);
        }

        /// <summary>
        /// Runs after the layout is inflated, because RecyclerView resolves through FindViewById
        /// and would find nothing earlier.
        /// </summary>
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            RecyclerView.SetHeaderViewHolderCreator((View itemView, IMvxAndroidBindingContext context) => new PriceAlertsHeaderRecyclerViewHolder(itemView, context));
            RecyclerView.SetFooterViewHolderCreator((View itemView, IMvxAndroidBindingContext context) => new PriceAlertsFooterRecyclerViewHolder(itemView, context));
            RecyclerView.SetViewHolderCreator((View itemView, IMvxAndroidBindingContext context) => new PriceAlertsRecyclerViewHolder(itemView, context));
        }

        #region UI Binding Declarations

        /// <summary>
        /// These properties call FindViewById on every access instead of caching the view.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressImageView);

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerListView);

        private ConstraintLayout CantEditNotification => FindViewById<ConstraintLayout>(Resource.Id.notificationLayout);

        private TextView CantEditNotificationText => FindViewById<TextView>(Resource.Id.notificationTextView);

        #endregion
    }
}
