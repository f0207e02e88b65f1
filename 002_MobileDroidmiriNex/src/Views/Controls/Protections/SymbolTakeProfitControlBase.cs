/*
 * Abstract take-profit layer over SymbolProtectionControl. It only sets the header to the
 * localized TakeProfit text and leaves bindings, localization and prebinding to the base.
 */
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using MvvmCross.Binding.BindingContext;
using Context = Android.Content.Context;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
	public abstract class SymbolTakeProfitControlBase<TView, TViewModel> : SymbolProtectionControl<TView, TViewModel>
		where TView: SymbolTakeProfitControlBase<TView, TViewModel>
		where TViewModel: class, ISymbolTakeProfitViewModel
	{
		/// <summary>
		/// Initialized once at construction from the static string, not reread on each access.
		/// </summary>
		protected override string Header { get; } = TakeProfit;

		protected SymbolTakeProfitControlBase(Context context, IAttributeSet attrs)
			:base(context, attrs)
		{
		}
	}
}
