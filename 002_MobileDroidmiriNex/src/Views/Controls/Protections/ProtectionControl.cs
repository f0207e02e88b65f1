/*
 * Intermediate generic base that fixes the layout to control_protection for protection editors. It
 * stays abstract because subclasses still supply the Header text.
 */
using Android.Content;
using Android.Util;
using Mobile.ViewModels.Controls.Base;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The self-referencing TView constraint lets the binding set be typed to the concrete
    /// subclass.
    /// </summary>
    public abstract class ProtectionControl<TView, TViewModel> : ProtectionControlBase<TView, TViewModel>
        where TView : ProtectionControl<TView, TViewModel>
        where TViewModel : class, IProtectionViewModel
    {
        protected ProtectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.control_protection;
    }
}
