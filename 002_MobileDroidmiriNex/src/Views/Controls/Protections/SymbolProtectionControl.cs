/*
 * Shared base for symbol protection controls that inflate the control_symbol_readonly_protection
 * layout. It binds an estimated-price edit box through a decimal-to-string converter and shows the
 * balance percent and gross profit. Localize labels the headers. Prebind copies the balance and
 * profit values straight onto their text views before returning SkipRebind. Derived controls call
 * ShowDistanceViews to make the estimated-distance container visible.
 */
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Extensions;
using MvvmCross.Binding.BindingContext;
using static Mobile.LocalizedStrings.MobileStrings;
using Context = Android.Content.Context;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
	public abstract class SymbolProtectionControl<TView, TViewModel>: ProtectionControlBase<TView, TViewModel>
		where TView: SymbolProtectionControl<TView, TViewModel>
		where TViewModel: class, ISymbolProtectionViewModel
	{
		protected SymbolProtectionControl(Context context, IAttributeSet attrs)
			:base(context, attrs)
		{
		}

		public override InflatePriority InflatePriority => InflatePriority.Low;
		/// <summary>
		/// Every subclass inflates this one layout, so each id looked up below has to exist in it,
		/// or the FindViewById result is null and setting Text on it throws.
		/// </summary>
		protected override int LayoutId => Resource.Layout.control_symbol_readonly_protection;

		private View EstimatedDistanceDetailsContainer => FindViewById(Resource.Id.estimatedDistanceDetailsContainer);
		private TextView EstimatedPriceHeader => FindViewById<TextView>(Resource.Id.estimatedPriceHeader);
		private TextView EstimatedDistanceHeaderTextView => FindViewById<TextView>(Resource.Id.estimatedDistanceHeaderTextView);

		/// <summary>
		/// Protected helper for derived controls. It sets the container to Visible, and nothing in
		/// this class hides it again.
		/// </summary>
		protected void ShowDistanceViews()
		{
			EstimatedDistanceDetailsContainer.NotNull().Visibility = ViewStates.Visible;
		}
       
		protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet); 
			
			bindingSet.BindText(EstimatedPriceEditText, model => model.EstimatedPriceViewModel.Value, DecimalToStringConverter.Instance);
			
			bindingSet.BindText(BalanceTextView, vm => vm.BalancePercent.Value);
			bindingSet.BindText(ProfitTextView, vm => vm.GrossProfit);
		}

		private TextView ProfitHeaderTextView => FindViewById<TextView>(Resource.Id.profitHeaderTextView);

		private TextView BalanceHeaderTextView => FindViewById<TextView>(Resource.Id.balanceHeaderTextView);
		private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.balanceTextView);
		private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.profitTextView);
		
		private EditText EstimatedPriceEditText => FindViewById<EditText>(Resource.Id.estimatedPriceEditText);

		protected override void Localize()
		{
			base.Localize();

			// Three headers end with a colon; the estimated-price header is set without one.
			BalanceHeaderTextView.Text = Balance + ":";
			ProfitHeaderTextView.Text = Protection_GrossProfit + ":";
			EstimatedDistanceHeaderTextView.Text = $"{EstimatedDistanceShort}:";
			EstimatedPriceHeader.Text = EstimatedPriceShort;
		}
		
		public override BindMode Prebind(TViewModel viewModel)
		{
			base.Prebind(viewModel);
			
			// The null-conditional leaves the text null when BalancePercent is null, whereas the
			// binding in CreateBindings dereferences BalancePercent directly.
			BalanceTextView.Text = viewModel.BalancePercent?.Value;
			ProfitTextView.Text = viewModel.GrossProfit;
			// The return value of base.Prebind is discarded; this override always answers
			// SkipRebind.
			return BindMode.SkipRebind;				
		}
	}
}
