/*
 * A list-row view holder that shows one symbol property as a title and value pair. Both texts are
 * read through the Value member of the view model's Header and ValueSource.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public class SymbolInfoPropertyItemViewHolder : BaseRecyclerViewHolder<ISymbolPropertyViewModel>
    {
        public SymbolInfoPropertyItemViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolPropertyViewModel>, ISymbolPropertyViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each binding path goes one level deeper, to Value, so the row shows what Header and
            // ValueSource hold and not the two objects themselves.
            bindingSet
                .BindText(TitleTextView, viewModel => viewModel.Header.Value)
                .BindText(ValueTextView, viewModel => viewModel.ValueSource.Value);
        }

#region AndroidViews

        /// <summary>
        /// Both getters look the view up again on each access.
        /// </summary>
        TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        TextView ValueTextView => FindViewById<TextView>(Resource.Id.valueTextView);

        #endregion
    }
}
