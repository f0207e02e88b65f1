/*
 * Custom view that groups performance monitors without showing data of its own. It passes
 * sub-view-models of an IPerformanceMonitorViewModel to child views as their data contexts.
 * SamplingView gets SamplingViewModel, and two DispatcherMonitorView instances get the main-thread
 * and UI-thread monitor view-models. The only text it sets is the literal tracing title in
 * Localize.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Runtime;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
	/// <summary>
	/// Register exposes the class to Java under this name, so layout XML can inflate it through the
	/// two-argument constructor.
	/// </summary>
	[Register("ctrader.PerformanceMonitorView")]
	public class PerformanceMonitorView : BindableView<PerformanceMonitorView, IPerformanceMonitorViewModel>
	{
		protected override int LayoutId => Resource.Layout.view_performance_monitor;

		public PerformanceMonitorView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

		protected override void Localize()
		{
			base.Localize();
			TracingTitleTextView.Text = "Tracing";
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<PerformanceMonitorView, IPerformanceMonitorViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet.BindDataContext(SamplingView, vm => vm.SamplingViewModel);
			bindingSet.BindDataContext(MainThreadMonitorView, vm => vm.MainThreadMonitorViewModel);
			bindingSet.BindDataContext(UIThreadMonitorView, vm => vm.UIThreadMonitorViewModel);
		}

		SamplingView SamplingView => FindViewById<SamplingView>(Resource.Id.samplingView);
		TextView TracingTitleTextView => FindViewById<TextView>(Resource.Id.tracingTitle);
		DispatcherMonitorView MainThreadMonitorView => FindViewById<DispatcherMonitorView>(Resource.Id.mainThreadMonitorView);
		DispatcherMonitorView UIThreadMonitorView => FindViewById<DispatcherMonitorView>(Resource.Id.uiThreadMonitorView);
	}
}
