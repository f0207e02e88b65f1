/*
 * Binds a dispatcher monitor view model to its layout: a nested queue-size control gets its own
 * view model, the title text follows the view model's title, and a loading text shows the loading
 * value with a percent sign. Each child view is found by id through FindViewById on every property
 * access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    [Register("ctrader.DispatcherMonitorView")]
    public class DispatcherMonitorView : BindableView<DispatcherMonitorView, IDispatcherMonitorViewModel>
    {
        private QueueSizeView QueueSizeView => FindViewById<QueueSizeView>(Resource.Id.QueueSizeView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

        private TextView LoadingTextView => FindViewById<TextView>(Resource.Id.LoadingTextView);

        protected override int LayoutId { get; } = Resource.Layout.DispatcherMonitorView;

        public DispatcherMonitorView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DispatcherMonitorView, IDispatcherMonitorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The queue-size control gets the nested view model as its data context, so its own
            // bindings resolve against that object and not against this view's.
            bindingSet.BindDataContext(QueueSizeView, vm => vm.QueueSizeViewModel);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(LoadingTextView, vm => vm.LoadingViewModel.Loading, Mobile.ViewModels.Converters.StringFormatConverter.Instance, "{0}%");
        }
    }
}
