/*
 * Holds the filter criteria for closing positions: trade direction (buy, sell) and net P&L
 * (profitable, losing). Each criterion is a checkbox bound two way to its own view-model flag, and
 * the captions are set from localized strings. The layout comes from LayoutId, bindings are made
 * in CreateBindings and texts in Localize, and both of these call the base first.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
   /// <summary>
   /// The Register name becomes the Java type name, which lets layout XML declare this view under
   /// that name.
   /// </summary>
   [Register("mirinex.CloseFilteredPositionsFormView")]
   public class CloseFilteredPositionsFormView :
      BindableConstraintView<CloseFilteredPositionsFormView, ICloseFilteredPositionsViewModel>
   {
      /// <summary>
      /// An instance created in code passes no attributes; Android calls the attribute-set overload
      /// when it inflates the view from XML.
      /// </summary>
      public CloseFilteredPositionsFormView(Context context)
         : base(context, null)
      { }

      public CloseFilteredPositionsFormView(Context context, IAttributeSet attributeSet)
         : base(context, attributeSet)
      { }

      protected override int LayoutId => Resource.Layout.miriNex_view_close_filtered_positions_form;

      protected override void CreateBindings(MvxFluentBindingDescriptionSet<CloseFilteredPositionsFormView, ICloseFilteredPositionsViewModel> bindingSet)
      {
         base.CreateBindings(bindingSet);

         // Two-way binding means ticking Buy sets IsBuyTradeSideSelected, and a change to that
         // flag updates the box. The three boxes below work the same way, each bound to its own
         // flag.
         bindingSet.BindChecked(BuyCheckBox, model => model.IsBuyTradeSideSelected, bindMode: MvxBindingMode.TwoWay);
         bindingSet.BindChecked(SellCheckBox, model => model.IsSellTradeSideSelected, bindMode: MvxBindingMode.TwoWay);
         bindingSet.BindChecked(ProfitableCheckBox, model => model.IsNetPnLProfitableSelected, bindMode: MvxBindingMode.TwoWay);
         bindingSet.BindChecked(LosingCheckBox, model => model.IsNetPnLLosingSelected, bindMode: MvxBindingMode.TwoWay);
      }

      protected override void Localize()
      {
         base.Localize();

         // The captions are fixed localized strings. The checkbox captions are set here too,
         // because a CheckBox carries its own text.
         HeaderTextView.Text = MobileStrings.CloseFilteredPositionsViewModel_ClosePositionsThatMatchTheFollowingCriteria;
         DirectionTextView.Text = MobileStrings.Direction;
         BuyCheckBox.Text = MobileStrings.Buy;
         SellCheckBox.Text = MobileStrings.Sell;
         NetPlTextView.Text = MobileStrings.NetPL;
         ProfitableCheckBox.Text = MobileStrings.CloseFilteredPositionsViewModel_Profitable;
         LosingCheckBox.Text = MobileStrings.CloseFilteredPositionsViewModel_Losing;
      }

      /// <summary>
      /// Every control property runs a fresh FindViewById lookup each time it is read.
      /// </summary>
      private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.headerTextView);

      private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.directionTextView);

      private CheckBox BuyCheckBox => FindViewById<CheckBox>(Resource.Id.buyCheckbox);

      private CheckBox SellCheckBox => FindViewById<CheckBox>(Resource.Id.sellCheckbox);

      private TextView NetPlTextView => FindViewById<TextView>(Resource.Id.netPlTextView);

      private CheckBox ProfitableCheckBox => FindViewById<CheckBox>(Resource.Id.profitableCheckBox);

      private CheckBox LosingCheckBox => FindViewById<CheckBox>(Resource.Id.losingCheckbox);
   }
}
