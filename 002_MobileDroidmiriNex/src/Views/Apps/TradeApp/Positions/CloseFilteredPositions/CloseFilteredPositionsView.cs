/*
 * A full-screen fragment for closing filtered positions. It hands its own view model to the
 * embedded form view and binds the button's caption and click to the view model.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
   public class CloseFilteredPositionsView :
      BaseFullScreenFragment<ICloseFilteredPositionsViewModel>
   {
      protected override int LayoutId => Resource.Layout.miriNex_fragment_close_filtered_positions;

      protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ICloseFilteredPositionsViewModel>, ICloseFilteredPositionsViewModel> bindingSet)
      {
         base.CreateBindings(view, bindingSet);

         // The vm => vm binding gives the form this fragment's view model instance, so the form's
         // two-way filter flags land on the same object that owns ClosePositionsCommand.
         bindingSet.BindDataContext(CloseFilteredPositionsFormView, vm => vm);
         // The caption comes from ClosePositionsCommandText, so the button text follows the view
         // model instead of being localized here.
         bindingSet.BindText(ClosePositionsButton, model => model.ClosePositionsCommandText, global::MvvmCross.Binding.MvxBindingMode.Default);
         bindingSet.BindClickAndEnability(ClosePositionsButton, model => model.ClosePositionsCommand);
      }

      private Button ClosePositionsButton => FindViewById<Button>(Resource.Id.btnClosePositions);

      private CloseFilteredPositionsFormView CloseFilteredPositionsFormView => FindViewById<CloseFilteredPositionsFormView>(Resource.Id.closeFilteredPositionsFormView);
   }
}
