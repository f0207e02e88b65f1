/*
 * Full-screen fragment that hosts CreateNewAlertContentView and a progress bar. Its bindings hand
 * the content view model down to the content view as that view's data context and show the
 * progress bar while the screen view model is loading.
 */
using Android.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using MvvmCross.Binding.BindingContext;
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public class CreateNewAlertView : BaseFullScreenFragment<CreateNewAlertViewModel>
    {
        protected override int LayoutId => Resource.Layout.CreateNewAlertView;

        /// <summary>
        /// Looked up through the fragment's root View; it resolves only after the layout is
        /// inflated.
        /// </summary>
        private CreateNewAlertContentView ContentView => View.FindViewById<CreateNewAlertContentView>(Resource.Id.contentView);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressImageView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<CreateNewAlertViewModel>, CreateNewAlertViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(ContentView, vm => vm.ContentViewModel)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }
    }
}
