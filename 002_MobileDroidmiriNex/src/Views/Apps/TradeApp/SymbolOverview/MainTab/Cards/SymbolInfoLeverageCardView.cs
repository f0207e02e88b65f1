/*
 * Shows a leverage card that lists dynamic leverage tiers in a recycler view with a header row.
 * The card sets a header holder, binds the Tiers collection as the items source, and sets an item
 * holder for each tier. The header holder only writes the localized Volume and Leverage titles.
 * The item holder binds a tier's Volume and Leverage to two text views. Both holder classes have
 * "Creator" in their names, but they are the view holders built by the lambdas themselves.
 */
using Android.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols.Info;
using Util = Android.Util;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [global::Android.Runtime.Register("mirinex.SymbolInfoLeverageCardView")]
    public class SymbolInfoLeverageCardView : BindableView<SymbolInfoLeverageCardView, ISymbolOverviewLeverageCardViewModel>
    {
        public SymbolInfoLeverageCardView(Context context) : base(context)
        {
        }

        public SymbolInfoLeverageCardView(Context context, Util.IAttributeSet? attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.v_symbol_info_leverage_card_layout;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoLeverageCardView, ISymbolOverviewLeverageCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // This is looked up once and used by the three calls below. It throws if the layout
            // has no leverageRecyclerView.
            var recyclerView = FindViewById<DecoratedRecyclerView>(Resource.Id.leverageRecyclerView)!;
            // The header row is built by SymbolInfoLeverageHeaderViewHolderCreator, which only
            // sets column titles.
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new SymbolInfoLeverageHeaderViewHolderCreator(itemView, context));

            bindingSet.BindItemsSource(recyclerView, model => model.Tiers);
            // Each tier row gets a SymbolInfoLeverageItemViewHolderCreator, which binds that
            // tier's fields.
            recyclerView.SetViewHolderCreator((itemView, context) => new SymbolInfoLeverageItemViewHolderCreator(itemView, context));
        }

        protected override void Localize()
        {
            base.Localize();

            // The card title is found by id on each call and throws if the id is missing.
            FindViewById<global::Android.Widget.TextView>(Resource.Id.titleTextView)!.Text = LocalizedStrings.MobileStrings.Leverage;
        }
    }

    /// <summary>
    /// The header holder is typed on INotifyPropertyChanged because it binds nothing. It only sets
    /// text in Localize, so the header's data is never used.
    /// </summary>
    public class SymbolInfoLeverageHeaderViewHolderCreator : BaseRecyclerViewHolder<global::System.ComponentModel.INotifyPropertyChanged>
    {
        public SymbolInfoLeverageHeaderViewHolderCreator(global::Android.Views.View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(global::Android.Views.View view)
        {
            base.Localize(view);

            // Both title views are looked up inside the header's own item view, not the card. The
            // null-forgiving operator assumes they exist.
            var volumeText = view.FindViewById<global::Android.Widget.TextView>(Resource.Id.item_volume)!;
            var leverageText = view.FindViewById<global::Android.Widget.TextView>(Resource.Id.item_leverage)!;

            volumeText.Text = LocalizedStrings.MobileStrings.Volume;
            leverageText.Text = LocalizedStrings.MobileStrings.Leverage;
        }
    }

    /// <summary>
    /// The holder for one tier row, bound to an ISymbolDynamicLeverageTierViewModel.
    /// </summary>
    public class SymbolInfoLeverageItemViewHolderCreator : BaseRecyclerViewHolder<ISymbolDynamicLeverageTierViewModel>
    {
        public SymbolInfoLeverageItemViewHolderCreator(global::Android.Views.View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(global::Android.Views.View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolDynamicLeverageTierViewModel>, ISymbolDynamicLeverageTierViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var volumeTextView = view.FindViewById<global::Android.Widget.TextView>(Resource.Id.item_volume_value)!;
            var leverageTextView = view.FindViewById<global::Android.Widget.TextView>(Resource.Id.item_leverage_value)!;

            // Volume and Leverage are shown as they come from the tier view model, with no
            // converter, so any formatting happens there.
            bindingSet.BindText(volumeTextView, model => model.Volume);
            bindingSet.BindText(leverageTextView, model => model.Leverage);
        }
    }
}
