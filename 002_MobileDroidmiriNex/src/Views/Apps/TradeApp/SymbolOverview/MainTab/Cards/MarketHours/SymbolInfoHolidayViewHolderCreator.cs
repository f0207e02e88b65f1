/*
 * A list-row view holder for one holiday: it shows the holiday's name with its start and end dates
 * in the user's time zone. While the holiday is happening now, it colours all five labels,
 * including both dash separators, with the active text colour.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Mobile.ViewModels.Symbols.Info;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    /// <summary>
    /// Rows are rebuilt through the inherited binding and localization hooks, and the label getters
    /// below look their views up again on every access.
    /// </summary>
    public sealed class SymbolInfoHolidayViewHolderCreator : BaseRecyclerViewHolder<ISymbolHolidayViewModel>
    {
        public SymbolInfoHolidayViewHolderCreator(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolHolidayViewModel>, ISymbolHolidayViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The three text bindings fill the row. The five one-way bindings send IsHappeningNow
            // through SetIsSelectedLabelColor for each label, so the dashes change colour along
            // with the text.
            bindingSet
                .BindText(Title, vm => vm.Name)
                .BindText(StartDate, vm => vm.StartDateInUserTimeZone)
                .BindText(EndDate, vm => vm.EndDateInUserTimeZone)
                .BindOneWay(Title, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(StartDate, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(EndDate, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(Dash1, SetIsSelectedLabelColor, vm => vm.IsHappeningNow)
                .BindOneWay(Dash2, SetIsSelectedLabelColor, vm => vm.IsHappeningNow);
        }

        static void SetIsSelectedLabelColor(TextView textView, bool textShouldBeColored)
        {
            // Null views are skipped. True picks c_text_active and false picks c_text, so a row
            // that stops happening returns to the normal colour.
            if (textView != null)
                textView.SetTextColor(textShouldBeColored ? Resource.Color.c_text_active.ColorFromResourceId() : Resource.Color.c_text.ColorFromResourceId());
        }
        protected override void Localize(View view)
        {
            base.Localize(view);
            // The dashes are fixed separators with no localized string, so they are set here
            // instead of being bound.
            Dash1.Text = "-";
            Dash2.Text = "-";
        }

        #region AndroidViews

        TextView Title => FindViewById<TextView>(Resource.Id.holidayTitleTextView);
        TextView Dash1 => FindViewById<TextView>(Resource.Id.dash1TextView);
        TextView StartDate => FindViewById<TextView>(Resource.Id.startDateTextView);
        TextView Dash2 => FindViewById<TextView>(Resource.Id.dash2TextView);
        TextView EndDate => FindViewById<TextView>(Resource.Id.endDateTextView);

        #endregion
    }
}
