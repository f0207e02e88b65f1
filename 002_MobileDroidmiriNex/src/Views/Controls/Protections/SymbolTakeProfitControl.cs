/*
 * Concrete take-profit control that closes the generic chain by naming itself as TView. The
 * Register attribute gives it the Java name that layout XML refers to.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using MvvmCross.Binding.BindingContext;
using Context = Android.Content.Context;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
	[Register("mirinex.SymbolTakeProfitControl")]
	public class SymbolTakeProfitControl: SymbolTakeProfitControlBase<SymbolTakeProfitControl, ISymbolTakeProfitViewModel>
	{
		public SymbolTakeProfitControl(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		/// <summary>
		/// Repeats the Low priority already returned by SymbolProtectionControl.
		/// </summary>
		public override InflatePriority InflatePriority => InflatePriority.Low;
	}
}
