/*
 * Binds one row of the memory report list to a MemoryReportRowViewModel: a title, two values, and
 * a colour for the second value. MemoryReportView creates these holders through its view holder
 * creator.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
	public class MemoryReportRecyclerViewHolder : BaseRecyclerViewHolder<MemoryReportRowViewModel>
	{
		public MemoryReportRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<MemoryReportRowViewModel>, MemoryReportRowViewModel> bindingSet)
		{
			// BindTextColorToPclColor applies vm.Color to Value2TextView only, so the first value
			// keeps the colour from its layout.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(Value1TextView, vm => vm.Value1)
				.BindText(Value2TextView, vm => vm.Value2)
				.BindTextColorToPclColor(Value2TextView, vm => vm.Color);
		}

		TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
		TextView Value1TextView => FindViewById<TextView>(Resource.Id.value1TextView);
		TextView Value2TextView => FindViewById<TextView>(Resource.Id.value2TextView);
	}
}
