/*
 * Loads the view model's initial URL into the shared in-app browser fragment and reports each
 * newly visited URL back to the view model. While active, the window resizes for the soft
 * keyboard; when paused, it goes back to panning.
 */
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Browser.Internal;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Browser
{
    public class BrowserView : InnerBrowserViewBase<BrowserViewModel>
    {
        private string _currentWebViewUrl;
        
        [UsedImplicitly] public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            set
            {
                _currentWebViewUrl = value;
                // The Changed event lets the OneWayToSource binding below see the new value and
                // push it into vm.CurrentWebViewUrl.
                CurrentWebViewUrlChanged.Raise(null);
            }
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<BrowserViewModel>, BrowserViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindUrl(WebView, model => model.InitialUrl).BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentWebViewUrl, MvxBindingMode.OneWayToSource);
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }
        
        public override void OnPause()
        {
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            base.OnPause();
        }

        [UsedImplicitly] public event System.EventHandler CurrentWebViewUrlChanged;
        
        protected override void OnVisitedHistoryUpdated(string url)
        {
            base.OnVisitedHistoryUpdated(url);
            // Runs after the base class has refreshed the can-go-back flag for this URL.
            CurrentWebViewUrl = url;
        }
    }
}
