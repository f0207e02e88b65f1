/*
 * Provides a full-screen fragment base that shows a tab strip over a ViewPager2, an optional
 * progress bar and an onboarding ribbon, all driven by a tabbed view model. The pager adapter is
 * created once the layout exists. Prebind seeds it with the view model's current values, and
 * bindings then keep it in sync. The tab strip and the adapter both bind two-way to the same
 * selected tab, so a swipe or a tab tap moves the other one through the view model. The adapter is
 * disposed when the layout is torn down.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base.Tabs;
using AndroidX.ViewPager2.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseFullScreenTabbedFragment<TViewModel> : BaseFullScreenFragment<TViewModel>
		where TViewModel : class, ITabbedPageViewModel
	{
		/// <summary>
		/// Created in OnLayoutCreated and disposed in OnLayoutDestroy. Prebind and CreateBindings
		/// use it without a null check, so they rely on OnLayoutCreated having run first.
		/// </summary>
		private ViewPager2Adapter _viewPager2Adapter;

		public override InflatePriority InflatePriority { get; set; } = InflatePriority.Immediately;

		protected override int LayoutId => Resource.Layout.FullScreenTabbedLayout;

		protected virtual int TabLayoutId => Resource.Id.TabsLine;

		protected virtual int RibbonViewId => Resource.Id.FluidOnBoardingRibbonView;

		protected virtual int ViewPager2Id => Resource.Id.ViewPager;

		protected virtual int ProgressBarId => Resource.Id.ProgressBar;

		/// <summary>
		/// These properties look the view up by id on every access instead of caching it. The id
		/// properties above are virtual, so a subclass with a different layout can point them at
		/// other views.
		/// </summary>
		private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(ProgressBarId);

		private FluidOnBoardingRibbonView FluidOnBoardingRibbonView => FindViewById<FluidOnBoardingRibbonView>(RibbonViewId);

		private TabsLineView TabsLine => FindViewById<TabsLineView>(TabLayoutId);

		private ViewPager2 ViewPager2 => FindViewById<ViewPager2>(ViewPager2Id);

		protected override void OnLayoutCreated()
		{
			using (TimeLog.Start(this, nameof(OnLayoutCreated)))
			{
				base.OnLayoutCreated();

				_viewPager2Adapter = new ViewPager2Adapter(ChildFragmentManager, ViewPager2);
			}
		}

		public override BindMode Prebind(TViewModel viewModel)
		{
			base.Prebind(viewModel);

			// Values are copied here directly so the ribbon and pager show the right state before
			// the deferred bindings, returned below, are applied.
			FluidOnBoardingRibbonView.DataContext = viewModel.FluidOnBoardingRibbonViewModel;
			FluidOnBoardingRibbonView.Visibility = viewModel.FluidOnBoardingRibbonViewModel.IsRibbonVisible.ToViewState();

			_viewPager2Adapter.TabViewModels = viewModel.TabViewModelCollection;
			_viewPager2Adapter.SelectedTabViewModel = viewModel.SelectedTabViewModel;
			_viewPager2Adapter.IsSwipeLocked = viewModel.IsSwipeLocked;

			return BindMode.ApplyBindingsDeferred;
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindProperty(_viewPager2Adapter, ((ViewPager2Adapter v) => v.TabViewModels), ((TViewModel vm) => vm.TabViewModelCollection))
				.BindProperty(_viewPager2Adapter, ((ViewPager2Adapter v) => v.SelectedTabViewModel), ((TViewModel vm) => vm.SelectedTabViewModel), MvxBindingMode.TwoWay)
				.BindProperty(_viewPager2Adapter, ((ViewPager2Adapter v) => v.IsSwipeLocked), ((TViewModel vm) => vm.IsSwipeLocked))

				.BindProperty(TabsLine, ((TabsLineView v) => v.TabViewModels), ((TViewModel vm) => vm.TabViewModelCollection))
				.BindProperty(TabsLine, ((TabsLineView v) => v.SelectedTabViewModel), ((TViewModel vm) => vm.SelectedTabViewModel), MvxBindingMode.TwoWay);

			// The progress bar is optional in the layout. When present, it is shown while
			// IsInitialized is false and hidden once it becomes true.
			if (ProgressBar != null)
			{
				bindingSet.BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
			}

			bindingSet.BindDataContext(FluidOnBoardingRibbonView, model => model.FluidOnBoardingRibbonViewModel);
			bindingSet.BindVisibility(FluidOnBoardingRibbonView, model => model.FluidOnBoardingRibbonViewModel.IsRibbonVisible);
		}

		protected override void OnLayoutDestroy()
		{
			// The adapter is disposed before base teardown. The null-conditional covers a teardown
			// where OnLayoutCreated never assigned the adapter.
			_viewPager2Adapter?.Dispose();

			base.OnLayoutDestroy();
		}

		protected void HideTabs()
			=> TabsLine.Visibility = ViewStates.Gone;
	}
}
