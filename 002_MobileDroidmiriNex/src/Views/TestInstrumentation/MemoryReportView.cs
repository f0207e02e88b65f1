/*
 * Full-screen page that lists MemoryReportViewModel.Items in a DecoratedRecyclerView, with each
 * row rendered by MemoryReportRecyclerViewHolder. It also has a floating copy button, a share
 * button and a toggle that runs ToggleShowViewModelsCommand. CreateBindings installs the row
 * holder factory and then binds the list and the buttons, and Localize sets the two button
 * captions.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.TestTools.Memory;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
	public class MemoryReportView : BaseFullScreenFragment<MemoryReportViewModel>
	{
		protected override int LayoutId => Resource.Layout.fragment_memory_report;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<MemoryReportViewModel>, MemoryReportViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Each row view gets a MemoryReportRecyclerViewHolder built from the item view and
			// binding context that the list passes in.
			ListView.SetViewHolderCreator((itemView, context) => new MemoryReportRecyclerViewHolder(itemView, context));

			bindingSet.BindItemsSource(ListView, vm => vm.Items);
			bindingSet.BindClickAndEnability(CopyButton, vm => vm.CopyCommand);
			bindingSet.BindClickAndEnability(ShareButton, vm => vm.ShareCommand);
			bindingSet.BindClickAndEnability(ViewModelsOnlyButton, vm => vm.ToggleShowViewModelsCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			ShareButton.Text = MobileStrings.Share;
			// This caption is a literal rather than a MobileStrings value, and CopyButton gets no
			// caption here.
			ViewModelsOnlyButton.Text = "ViewModels only";
		}

		DecoratedRecyclerView ListView => FindViewById<DecoratedRecyclerView>(Resource.Id.listView);
		AppCompatButton ShareButton => FindViewById<AppCompatButton>(Resource.Id.shareButton);
		AppCompatButton ViewModelsOnlyButton => FindViewById<AppCompatButton>(Resource.Id.viewModelsOnlyButton);
		FloatingActionButton CopyButton => FindViewById<FloatingActionButton>(Resource.Id.copyButton);
	}
}
