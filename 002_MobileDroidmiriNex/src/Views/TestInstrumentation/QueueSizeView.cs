/*
 * Custom view that shows three queue size figures from an IQueueSizeViewModel: High, Middle and
 * Low. They appear under a fixed "Queue Size" title that is set in Localize.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Runtime;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
	/// <summary>
	/// The Java name lets layout XML refer to this view, and inflation goes through the (Context,
	/// IAttributeSet) constructor below.
	/// </summary>
	[Register("ctrader.QueueSizeView")]
	public class QueueSizeView : BindableView<QueueSizeView, IQueueSizeViewModel>
	{
		protected override int LayoutId => Resource.Layout.view_queue_size;

		public QueueSizeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

		protected override void Localize()
		{
			base.Localize();
			TitleTextView.Text = "Queue Size";
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<QueueSizeView, IQueueSizeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Each value is bound as text with no converter, so every TextView shows its value
			// exactly as the binding renders it.
			bindingSet.BindText(HighTextView, vm => vm.High);
			bindingSet.BindText(MiddleTextView, vm => vm.Middle);
			bindingSet.BindText(LowTextView, vm => vm.Low);
		}

		TextView HighTextView => FindViewById<TextView>(Resource.Id.high);
		TextView MiddleTextView => FindViewById<TextView>(Resource.Id.middle);
		TextView LowTextView => FindViewById<TextView>(Resource.Id.low);
		TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);
	}
}
