/*
 * Specialises the generic protection control for take-profit entry by supplying its localized
 * header. The self-referencing TView constraint lets the base class type its bindings to the
 * concrete subclass.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.Base;

using R = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class TakeProfitControlBase<TView, TViewModel> : ProtectionControl<TView, TViewModel>
        where TView : TakeProfitControlBase<TView, TViewModel>
        where TViewModel : class, IProtectionViewModel
    {
        /// <summary>
        /// The initializer runs once per instance during construction, so the header keeps the
        /// language that was active at that time.
        /// </summary>
        protected override string Header { get; } = R.TakeProfit;

        protected TakeProfitControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
