/*
 * Binds one open position of a strategy provider to a list row. It covers symbol, side icon,
 * volume, profit with a sign-based text colour, and optionally entry price and open time. Tapping
 * anywhere on the row runs the position's details command. Optional columns are bound only when
 * the inflated layout contains them, matching the checks in the header class.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    public sealed class CIdPositionRecyclerViewHolder : BaseRecyclerViewHolder<ICIdPositionViewModel>
    {
        public CIdPositionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView SymbolNameTextView => FindViewById<AppCompatTextView>(Resource.Id.SymbolNameTextView);
        private ImageView TradeSideImageView => FindViewById<AppCompatImageView>(Resource.Id.TradeSideImageView);
        private TextView SizeTextView => FindViewById<AppCompatTextView>(Resource.Id.SizeTextView);
        private TextView ProfitTextView => FindViewById<AppCompatTextView>(Resource.Id.ProfitTextView);
        private TextView PriceTextView => FindViewById<AppCompatTextView>(Resource.Id.PriceTextView);
        private TextView EntryTimeTextView => FindViewById<AppCompatTextView>(Resource.Id.EntryTimeTextView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ICIdPositionViewModel>, ICIdPositionViewModel> @set)
        {
            base.CreateBindings(view, @set);

            @set.BindText(SymbolNameTextView, model => model.SymbolName, MvxBindingMode.OneWay)
                .BindImageResourceFromId(TradeSideImageView, model => model.TradeSide, TradeSideToImageIdConverter.Instance)
                .BindText(SizeTextView, model => model.Volume, DecimalToStringConverter.Instance, null, null, MvxBindingMode.OneWay)
                .BindText(ProfitTextView, model => model.Profit, DecimalToStringConverter.Instance, null, null, MvxBindingMode.OneWay)
                .BindTextColorResourceId(ProfitTextView, model => model.Profit, ValueSignToColorConverter.Instance)
                .BindClick(view, model => model.ShowDetailsCommand);


            // Binding is skipped when the view is absent, since binding to a null target would
            // have nothing to update.
            if (PriceTextView != null)
                @set.BindText(PriceTextView, model => model.EntryPrice, DecimalToStringConverter.Instance);

            if (EntryTimeTextView != null)
                @set.BindText(EntryTimeTextView, model => model.OpenDateTime, ValueToFormattedStringOrDashConverter.Instance, converterParameter: "{0:HH:mm dd.MM.yyyy}");
        }
    }
}
