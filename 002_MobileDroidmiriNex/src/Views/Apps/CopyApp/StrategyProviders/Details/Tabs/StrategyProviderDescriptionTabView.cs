/*
 * Description tab that renders the strategy provider's description, supplied as HTML by the view
 * model, in a web view. Links inside it are sent to an external browser by the client set up after
 * the layout is created.
 */
using Android.Views;
using Android.Webkit;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs
{
    public class StrategyProviderDescriptionTabView : TabFragment<IStrategyProviderDescriptionTabViewModel>
    {
        private Android.Webkit.WebView DescriptionWebView => FindViewById<Android.Webkit.WebView>(Resource.Id.DescriptionWebView);

        protected override int LayoutId => Resource.Layout.v_strategy_provider_description_tab;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The client is set in OnLayoutCreated, once the web view exists and before any HTML
            // is bound. Links are then handled by this client from the first load.
            var commonWebViewClient = new CommonWebViewClient(isOpenUrlInExternalBrowser: true);
            DescriptionWebView.SetWebViewClient(commonWebViewClient);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderDescriptionTabViewModel>, IStrategyProviderDescriptionTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindHtmlContent(DescriptionWebView, vm => vm.DescriptionAsHtml);
        }
    }
}
