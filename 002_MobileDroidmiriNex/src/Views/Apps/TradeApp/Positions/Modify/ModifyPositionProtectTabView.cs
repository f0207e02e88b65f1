/*
 * Builds the protection tab of the position modification screen, binding the take-profit and
 * stop-loss controls to their own nested view models and showing entry price, bid and ask as
 * localized formatted labels. The sticky button's background and first-line color follow
 * StickyButtonState, and the button runs ModifyCommand. Unlike on the main tab, its caption is a
 * fixed localized string set in Localize, and its second line is hidden once the layout is
 * created.
 */
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Orders.Modify.Position;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
	using TextView = Android.Widget.TextView;
	using Mobile.Droid.miriNex.Views.Controls.Protections;
	
	public class ModifyPositionProtectTabView : TabFragment<IModifyPositionProtectTabViewModel>
	{
		protected override int LayoutId => Resource.Layout.ModifyPositionProtectTabView;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IModifyPositionProtectTabViewModel>, IModifyPositionProtectTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Each protection control receives its own view model as data context, so its inner
			// bindings resolve against that nested object.
			bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);
			bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);
			
			// The entry price comes directly from this view model's EntryPrice, not through a
			// position view model as on the main tab.
			bindingSet.BindText(EntryPriceTextView, vm => vm.EntryPrice, StringFormatConverter.Instance, MobileStrings.EntryPrice_0);
			bindingSet.BindText(BidTextView, vm => vm.SymbolInfoViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0);
			bindingSet.BindText(AskTextView, vm => vm.SymbolInfoViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0);

			bindingSet.Bind(StickyButton)
				.ForTargetBindingFactory(v => new StickyButtonBackgroundBinding(v))
				.To(vm => vm.StickyButtonState);

			// Only the first line is colored by state, since the second line is hidden and has no
			// binding here.
			bindingSet
				.BindTextColor(StickyButtonFirstLineTextView, vm => vm.StickyButtonState, StickyButtonStateToTextColorConverter.Instance, null)
				.BindClickAndEnabilityIgnoreQuickClick(StickyButton, vm => vm.ModifyCommand)
				.BindEnabilityFromCommandExecutability(StickyButton, vm => vm.ModifyCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			// The caption is static on this tab, so it is assigned once here rather than bound.
			StickyButtonFirstLineTextView.Text = MobileStrings.ModifyProtection;
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			// Gone, unlike Invisible, also removes the view from layout so it takes no space.
			StickyButtonSecondLineTextView.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// The controls are found by the layout ids TakeProfitLayout and StopLossLayout, again on
		/// every access.
		/// </summary>
		private ModifyPositionTakeProfitControl TakeProfitControl => FindViewById<ModifyPositionTakeProfitControl>(Resource.Id.TakeProfitLayout);
		private ModifyPositionStopLossControl StopLossControl => FindViewById<ModifyPositionStopLossControl>(Resource.Id.StopLossLayout);
		
		private TextView StickyButtonFirstLineTextView => FindViewById<TextView>(Resource.Id.StickyButtonFirstLineTextView);
		private TextView StickyButtonSecondLineTextView => FindViewById<TextView>(Resource.Id.StickyButtonSecondLineTextView);
		private ConstraintLayout StickyButton => FindViewById<ConstraintLayout>(Resource.Id.StickyButton);
		
		private TextView EntryPriceTextView => FindViewById<TextView>(Resource.Id.EntryPriceTextView);
		private TextView BidTextView => FindViewById<TextView>(Resource.Id.BidTextView);
		private TextView AskTextView => FindViewById<TextView>(Resource.Id.AskTextView);
	}
}
