/*
 * Confirmation dialog that offers the chart tutorial: it inflates its own layout, fills the title,
 * body text and three buttons with localized strings, and binds each button's click and enabled
 * state to a view model command.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ChartTutorialConfirmationDialogFragment : BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_chart_tutorial_confirmation;

        protected override void CreateBindings(Android.Views.View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>, IChartTutorialConfirmationDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // No thanks, Later and Start each map to the command of the same name, which supplies
            // both the click action and the enabled state.
            bindingSet.BindClickAndEnability(NoThanksButton, v => v.NoThanksCommand);
            bindingSet.BindClickAndEnability(LaterButton, v => v.LaterCommand);
            bindingSet.BindClickAndEnability(StartButton, v => v.StartCommand);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // Texts are assigned in code after the base localization, so any text set in the
            // layout is replaced.
            TitleTextView.Text = MobileStrings.ImprovedChartPanel;
            ContentTextView.Text = MobileStrings.NewFeaturesHaveBeenAddedFindOutHowToUseThem;
            NoThanksButton.Text = MobileStrings.NoThanks;
            LaterButton.Text = MobileStrings.Later;
            StartButton.Text = MobileStrings.Start;
        }

        /// <summary>
        /// Each accessor calls FindViewById on every access instead of storing the view, so it
        /// always looks the view up in the currently inflated layout.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_text_view);
        private TextView ContentTextView => FindViewById<TextView>(Resource.Id.content_text_view);
        private Button LaterButton => FindViewById<Button>(Resource.Id.later_button);
        private Button NoThanksButton => FindViewById<Button>(Resource.Id.no_thanks_button);
        private Button StartButton => FindViewById<Button>(Resource.Id.start_button);
    }
}
