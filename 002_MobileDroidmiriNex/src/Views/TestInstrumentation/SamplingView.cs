/*
 * Custom view for UI-thread sampling results. It binds ISamplingViewModel.Loading and
 * MaxWaitingTimeInMilliseconds to two value labels and sets three fixed titles in Localize.
 * PerformanceMonitorView finds it by id and supplies its SamplingViewModel as the data context.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Runtime;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
	/// <summary>
	/// Registered under a Java name so layout XML can inflate it with the (Context, IAttributeSet)
	/// constructor.
	/// </summary>
	[Register("ctrader.SamplingView")]
	public class SamplingView : BindableView<SamplingView, ISamplingViewModel>
	{
		protected override int LayoutId => Resource.Layout.view_sampling;

		public SamplingView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

		protected override void Localize()
		{
			base.Localize();
			TitleTextView.Text = "Sampling UI Thread";
			LoadingTitleTextView.Text = "Loading";
			LagTitleTextView.Text = "Lag time";
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<SamplingView, ISamplingViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// StringFormatConverter gets the format as its parameter, so a Loading of 42 would
			// read "42%" and a wait of 120 would read "120 ms".
			bindingSet.BindText(LoadingValueTextView, vm => vm.Loading, StringFormatConverter.Instance, "{0}%");
			bindingSet.BindText(LagValueTextView, vm => vm.MaxWaitingTimeInMilliseconds, StringFormatConverter.Instance, "{0} ms");
		}

		TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);
		TextView LoadingTitleTextView => FindViewById<TextView>(Resource.Id.loadingTitle);
		TextView LoadingValueTextView => FindViewById<TextView>(Resource.Id.loadingValue);
		TextView LagTitleTextView => FindViewById<TextView>(Resource.Id.lagTitle);
		TextView LagValueTextView => FindViewById<TextView>(Resource.Id.lagValue);
	}
}
