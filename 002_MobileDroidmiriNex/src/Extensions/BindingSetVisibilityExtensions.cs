/*
 * Binds a view's visibility straight to a bool source by choosing one of two stock converters,
 * both fed into ViewVisibilityBinding.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class BindingSetVisibilityExtensions
    {
        /// <summary>
        /// Visible while the source is true, else <paramref name="visibilityWhenFalse"/> (Gone or
        /// Invisible, which keeps the view's space).
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, bool>> source,
            ViewStates visibilityWhenFalse)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            // ViewStates.Invisible selects the converter that maps false to Invisible, and any
            // other value, Visible included, selects the Gone converter. The fallback is the same
            // visibilityWhenFalse, so a source that cannot be read hides the view just as false
            // would.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(source)
                .WithConversion(visibilityWhenFalse == ViewStates.Invisible
                    ? (IValueConverter)TrueToVisibleFalseToInvisibleConverter.Instance
                    : TrueToVisibleFalseToGoneConverter.Instance)
                .WithFallback(visibilityWhenFalse);

            return set;
        }
    }
}
