/*
 * A sort-by dialog fragment: each button runs a sort command on
 * SortStrategyProvidersDialogFragmentViewModel, and its enabled state follows that command.
 * Localize sets the texts, and a touch outside the dialog runs the same CancelCommand as the
 * Cancel button.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.ViewModels.Apps.Copy;
using MvvmCross.Binding.BindingContext;
using AppCompatButton = AndroidX.AppCompat.Widget.AppCompatButton;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public sealed class SortStrategyProvidersDialogFragment : BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_sort_strategy_providers;

        /// <summary>
        /// Turns on touch-outside handling, which the TouchedOutside binding below maps to
        /// CancelCommand.
        /// </summary>
        protected override bool IsTouchOutsideCancelable => true;

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The ROI label is a fixed string, while the other labels come from localized
            // resources.
            RoiButton.Text = "ROI";
            CopiersButton.Text = MobileStrings.Copiers;
            CopyingCapitalButton.Text = MobileStrings.Copying_Capital_Live;
            CancelButton.Text = MobileStrings.Cancel;
            Title.Text = MobileStrings.SortBy;
            RankButton.Text = MobileStrings.Rank;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>, SortStrategyProvidersDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindClickAndEnability(RankButton, vm => vm.SortByRankCommand)
                .BindClickAndEnability(RoiButton, vm => vm.SortByRoiCommand)
                .BindClickAndEnability(CopiersButton, vm => vm.SortByCopiersCommand)
                .BindClickAndEnability(CopyingCapitalButton, vm => vm.SortByCopyingCapitalCommand)
                .BindClickAndEnability(CancelButton, vm => vm.CancelCommand)
                .Bind(this)
                .For(nameof(TouchedOutside))
                .To(vm => vm.CancelCommand);
        }

        /// <summary>
        /// Each accessor looks up its view by id on every access rather than caching it.
        /// </summary>
        private TextView Title => FindViewById<TextView>(Resource.Id.sort_strategy_providers_title);

        private Button RankButton => FindViewById<Button>(Resource.Id.sort_strategy_providers_rank_button);

        private Button RoiButton => FindViewById<Button>(Resource.Id.sort_strategy_providers_roi_button);

        private Button CopiersButton => FindViewById<Button>(Resource.Id.sort_strategy_providers_copiers_button);

        private Button CopyingCapitalButton => FindViewById<Button>(Resource.Id.sort_strategy_providers_copying_capital_button);
        /// <summary>
        /// Cancel uses the AppCompat button type, unlike the others, but is bound the same way.
        /// </summary>
        private AppCompatButton CancelButton => FindViewById<AppCompatButton>(Resource.Id.sort_strategy_providers_cancel_button);
    }
}
