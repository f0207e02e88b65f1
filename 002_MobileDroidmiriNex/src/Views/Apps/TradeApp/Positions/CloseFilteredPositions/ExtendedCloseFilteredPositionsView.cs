/*
 * Binds a full-screen fragment for closing positions filtered by symbol. The form view takes the
 * whole view model as its data context. The symbol search view takes the nested
 * SymbolSearchViewModel. The close button gets its caption, click and enabled state from the view
 * model. The base bindings are added first, then each child view is looked up by resource id only
 * when its property is read.
 */
using Android.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public class ExtendedCloseFilteredPositionsView : BaseFullScreenFragment<IExtendedCloseFilteredPositionsViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_close_filtered_positions_view;

        /// <summary>
        /// Calls the base first so its bindings go into the same set ahead of the three added here.
        /// </summary>
        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<IExtendedCloseFilteredPositionsViewModel>, IExtendedCloseFilteredPositionsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(CloseFilteredPositionsFormView, vm => vm);
            bindingSet.BindDataContext(SymbolSearchView, vm => vm.SymbolSearchViewModel);
            // The caption and the command are bound in one chain, so the button's enabled state
            // follows whether ClosePositionsCommand can run.
            bindingSet.BindText(ClosePositionsButton, model => model.ClosePositionsCommandText).BindClickAndEnability(ClosePositionsButton, model => model.ClosePositionsCommand);
        }

        /// <summary>
        /// Expression-bodied, so each read repeats the lookup by resource id instead of caching the
        /// view.
        /// </summary>
        Button ClosePositionsButton => FindViewById<Button>(Resource.Id.closePositionsViewCloseButton);
        CloseFilteredPositionsFormView CloseFilteredPositionsFormView => FindViewById<CloseFilteredPositionsFormView>(Resource.Id.closePositionsViewFormView);
        SymbolSearchView SymbolSearchView => FindViewById<SymbolSearchView>(Resource.Id.closePositionsViewSymbolSearchView);
    }
}
