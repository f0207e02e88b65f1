/*
 * Binds one trading-interval row of the market hours list: start and end day and time, plus a
 * comment. Days go through a day-of-week converter and times through a string format. The same
 * bold and indicated-colour bindings are then applied to all five bound text views, so a
 * highlighted interval is styled across the whole row. The dash between start and end has no
 * binding and is set in Localize.
 */
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    public sealed class SymbolInfoTradingIntervalItemViewHolderCreator : BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>
    {
        // Constructors

        public SymbolInfoTradingIntervalItemViewHolderCreator([NotNull] View itemView, [NotNull] IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
        
        #region Overrides

        private TextView DayOfWeekFromTextView => FindViewById<TextView>(Resource.Id.interval_from_dayOfWeek_textView);
        
        private TextView TimeSpanFromTextView => FindViewById<TextView>(Resource.Id.interval_from_timeSpan_textView);

        private TextView DayOfWeekToTextView => FindViewById<TextView>(Resource.Id.interval_to_dayOfWeek_textView);
        
        private TextView TimeSpanToTextView => FindViewById<TextView>(Resource.Id.interval_to_timeSpan_textView);

        private TextView CommentTextView => FindViewById<TextView>(Resource.Id.interval_comment_textView);
        
        private TextView DashTextView => FindViewById<TextView>(Resource.Id.symbolInfo_marketHours_session_dash);

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>, ISymbolTradingIntervalViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Text
            
            bindingSet.BindText(DayOfWeekFromTextView, model => model.DayOfWeekFrom, DayOfWeekConverter.Instance);
            // The doubled backslashes become single ones in the string and escape the colons, as a
            // TimeSpan custom format requires. For a TimeSpan of 9 h 30 min this prints 09:30:00,
            // and any days part is not shown.
            bindingSet.BindText(TimeSpanFromTextView, model => model.TimeSpanFrom, StringFormatConverter.Instance, "{0:hh\\:mm\\:ss}");
            bindingSet.BindText(DayOfWeekToTextView, model => model.DayOfWeekTo, DayOfWeekConverter.Instance);
            bindingSet.BindText(TimeSpanToTextView, model => model.TimeSpanTo, StringFormatConverter.Instance, "{0:hh\\:mm\\:ss}");
            bindingSet.BindText(CommentTextView, model => model.Comment);
            
            // IsBoldFontInterval
            BindTypefaceAndColor(bindingSet, DayOfWeekFromTextView);
            BindTypefaceAndColor(bindingSet, TimeSpanFromTextView);
            BindTypefaceAndColor(bindingSet, DayOfWeekToTextView);
            BindTypefaceAndColor(bindingSet, TimeSpanToTextView);
            BindTypefaceAndColor(bindingSet, CommentTextView);
        }

        /// <summary>
        /// IsBoldFontInterval picks the typeface, and IsIndicatedInterval separately picks the text
        /// colour resource, so a row can be bold without being indicated and the reverse.
        /// </summary>
        private static void BindTypefaceAndColor(
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>, ISymbolTradingIntervalViewModel> bindingSet,
            TextView view)
        {
            bindingSet.BindProperty(view, v => v.Typeface, vm => vm.IsBoldFontInterval, BoolToBoldOrNormalTypefaceConverter.Instance);
            bindingSet.BindTextColorResourceId(view, vm => vm.IsIndicatedInterval, BoolToIndicatedColorConverter.Instance);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // The dash has no binding, so it is the same for every row and is written here in
            // code.
            DashTextView.Text = "-";
        }

        #endregion
    }
}
