/*
 * Presents the chart tutorial as a dialog whose slides are paged by a ViewPager2, with a tab strip
 * as a page indicator and Previous, Next-or-Done and Skip-or-Done buttons. The adapter is created
 * in OnAttach, bound in CreateBindings to the view model's slide list and selected slide, and
 * connected to the pager and tabs in OnLayoutCreated. Selection flows both ways: the view model's
 * selected slide scrolls the pager, and swipes report the new slide back through the adapter's
 * change event.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.Tabs;
using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Chart;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ChartTutorialDialogFragment : BaseDialogFragment<IChartTutorialDialogFragmentViewModel>
    {
        #region properties

        protected override int LayoutId => Resource.Layout.ChartTutorialDialogFragment;

        /// <summary>
        /// Public with a setter so bindings can target it; each attach replaces it with a new
        /// instance.
        /// </summary>
        [UsedImplicitly]
        public ChartTutorialFragmentStateAdapter Adapter { get; set; }

        /// <summary>
        /// These are looked up on every access, so they return null before the layout exists.
        /// </summary>
        private ViewPager2 ViewPager2 => FindViewById<ViewPager2>(Resource.Id.viewPager2);

        private TabLayout TabLayout => FindViewById<TabLayout>(Resource.Id.tabLayout);

        private Button SkipOrDoneButton => FindViewById<Button>(Resource.Id.skipOrDoneButton);

        private Button PreviousButton => FindViewById<Button>(Resource.Id.previousButton);

        private Button NextOrDoneButton => FindViewById<Button>(Resource.Id.nextOrDoneButton);
        #endregion

        #region methods
        
        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseDialogFragment<IChartTutorialDialogFragmentViewModel>, IChartTutorialDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Items binds one-way, while the selected slide uses the default mode, so the
            // adapter's change event can push swipes back to the view model.
            bindingSet.BindProperty(Adapter, v => v.Items, vm => vm.ChartTutorialViewModel.Items,
                       MvxBindingMode.OneWay)
                      .BindProperty(Adapter, v => v.SelectedChartTutorialSlideViewModel,
                           vm => vm.ChartTutorialViewModel.SelectedChartTutorialSlideViewModel)
                      .BindClickAndEnability(NextOrDoneButton, vm => vm.ChartTutorialViewModel.NextOrDoneCommand)
                      .BindText(NextOrDoneButton, vm => vm.ChartTutorialViewModel.NextOrDoneButtonText,
                           MvxBindingMode.Default)
                      .BindClickAndEnability(PreviousButton, vm => vm.ChartTutorialViewModel.PreviousCommand)
                      .BindProperty(PreviousButton, v => v.Visibility,
                           vm => vm.ChartTutorialViewModel.IsPreviousButtonVisible,
                           TrueToVisibleFalseToInvisibleConverter.Instance, null)
                      .BindClickAndEnability(SkipOrDoneButton, vm => vm.ChartTutorialViewModel.SkipOrDoneCommand)
                      .BindProperty(SkipOrDoneButton, v => v.Visibility,
                           vm => vm.ChartTutorialViewModel.IsSkipOrDoneButtonVisible,
                           TrueToVisibleFalseToInvisibleConverter.Instance, null);
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            
            // The adapter takes this fragment as host for the slide fragments. OnAttach runs
            // before the view is created, so the adapter already exists when the bindings and
            // ConnectAdapterAndViewPager use it.
            Adapter = new(this);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            ConnectAdapterAndViewPager();
        }

        public override void OnResume()
        {
            base.OnResume();
            // SetMaxAvailableSize is applied again on every resume.
            this.SetMaxAvailableSize();
        }

        private void ConnectAdapterAndViewPager()
        {
            // If either view is missing there is nothing to connect, and the adapter stays
            // detached from any pager.
            if (ViewPager2 is null || TabLayout is null)
            {
                return;
            }

            ViewPager2.Adapter = Adapter;
            
            if (Adapter is not null)
            {
                // The adapter needs the pager so that it can scroll when the view model selects a
                // slide and can register its page-change callback.
                Adapter.ViewPager2 = ViewPager2;
            }
            
            // Attach builds one tab per adapter item, and the strategy makes each tab unclickable.
            new TabLayoutMediator(TabLayout, ViewPager2, new ChartTutorialTabConfigurationStrategy()).Attach();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The Next-or-Done label comes from a binding, so only these two labels are set here.
            PreviousButton.Text = Mobile.LocalizedStrings.MobileStrings.Previous;
            SkipOrDoneButton.Text = Mobile.LocalizedStrings.MobileStrings.Skip;
        }
        #endregion
    }
}
