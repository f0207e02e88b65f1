/*
 * Draws the "all symbols" row of the symbol list for closing filtered positions. Its checkbox and
 * label both fire one view-model command that toggles every symbol at once, and the checkbox only
 * mirrors the view model's state.
 */
using Android.Views;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
   public class AllSymbolsRecyclerViewHolder :
      BaseRecyclerViewHolder<ISymbolSearchViewModel>
   {
      public AllSymbolsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
         : base(itemView, context)
      { }

      protected override void CreateBindings(View view,
         MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolSearchViewModel>, ISymbolSearchViewModel> bindingSet)
      {
         base.CreateBindings(view, bindingSet);

         // The checked state is bound one way, so a tap never writes AreAllSymbolsSelected
         // directly. The click runs ToggleAreAllSymbolsSelectedCommand, and the new value flows
         // back into the box. The checked binding's result is passed on, so the click binding
         // chains onto it.
         bindingSet.BindClickAndEnability(bindingSet.BindChecked(SymbolCheckBox,
            model => model.AreAllSymbolsSelected, bindMode: global::MvvmCross.Binding.MvxBindingMode.OneWay), SymbolCheckBox, model => model.ToggleAreAllSymbolsSelectedCommand);

         // The label is bound to the same command, so tapping the text does the same as tapping
         // the box.
         bindingSet.BindClickAndEnability(SymbolNameWithPositionsCountTextView,
            model => model.ToggleAreAllSymbolsSelectedCommand);
      }

      protected override void Localize(View view)
      {
         base.Localize(view);

         // The label text comes from the broker-specific strings provider, not from the bound
         // item.
         SymbolNameWithPositionsCountTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>()
            .AllSymbols;
      }

      /// <summary>
      /// Each control property runs FindViewById on every access; nothing is cached.
      /// </summary>
      private Android.Widget.CheckBox SymbolCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.areAllSymbolsSelectedCheckbox);

      private Android.Widget.TextView SymbolNameWithPositionsCountTextView => FindViewById<Android.Widget.TextView>(Resource.Id.symbolNameWithPositionsCountTextView);
   }
}
