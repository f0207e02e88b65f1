/*
 * Dialog that lists favorite chart time frames in a recycler view and has a button that opens the
 * full period selector. Each row is an item view model shown by the holder below: its title turns
 * bold and is marked selected when the item is selected, and tapping it runs the item's command. A
 * touch outside the dialog can cancel it and is also bound to the close command.
 */
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Chart;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ShowFavoriteChartFramePeriodsDialogFragment : BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_show_favorite_chart_frame_periods;

        protected override void CreateBindings(Android.Views.View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creator is set before ItemsSource is bound, so the rows built for the
            // first items already use ShowFavoriteChartFramePeriodsDialogFragmentItemHolder.
            RecyclerView.SetViewHolderCreator((itemView, context) => new ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(itemView, context));

            bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Items);
            bindingSet.BindClickAndEnability(AllPeriodsButton, vm => vm.NavigateToTabbedPeriodSelector);
            // Targets the view's "TouchedOutside" binding by name, so a touch outside the dialog
            // runs CloseCommand.
            bindingSet.Bind(this).For("TouchedOutside").To(vm => vm.CloseCommand);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            Title.Text = MobileStrings.SelectTimeFrameDialog_SelectPeriod;
            AllPeriodsButton.Text = MobileStrings.AllPeriods;

        }

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recycler_view);
        private TextView Title => FindViewById<TextView>(Resource.Id.title);
        private AppCompatButton AllPeriodsButton => FindViewById<AppCompatButton>(Resource.Id.all_periods_button);

        /// <summary>
        /// Initialized once to true, which lets a touch outside the dialog cancel it.
        /// </summary>
        protected override bool IsTouchOutsideCancelable { get; } = true;
    }

    public class ShowFavoriteChartFramePeriodsDialogFragmentItemHolder : BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>
    {
        public ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(Android.Views.View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.title);

        /// <summary>
        /// The row consists of a single title view, which carries the text, the click handler and
        /// the selection state.
        /// </summary>
        protected override void CreateBindings(Android.Views.View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // IsSelected drives both the bold text and the view's Selected state, so drawables in
            // the row that depend on state follow the selection.
            bindingSet.BindText(Title, vm => vm.Title)
                .BindTrueToBold(Title, vm => vm.IsSelected)
                .BindClickAndEnability(Title, vm => vm.ClickCommand)
                .BindProperty(Title, v => v.Selected, vm => vm.IsSelected);
        }
    }
}
