using System;
using System.Linq.Expressions;
using Android.Runtime;
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Overloads in the shapes the chart views call: the target property named by an expression
    /// on the child view, the source expression before the child view, and the binding mode or
    /// fallback given by name.
    /// </summary>
    public static class BindingSetTargetPropertyExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TChildTarget, TValue>> targetProperty,
            Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target).For(targetProperty).To(source).OneWay();
            return set;
        }

        /// <summary>
        /// One-way binding of an Android colour property (nullable or not) to a colour of the view models.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TChildTarget, Android.Graphics.Color?>> targetProperty,
            Expression<Func<TSource, Core.Framework.Extension.System.Color>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target).For(targetProperty).To(source).WithConversion(PclColorToAndroidColorConverter.Instance).OneWay();
            return set;
        }

        /// <summary>
        /// One-way binding of the target property that sets it back to null when the binding ends.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TChildTarget, TValue>> targetProperty,
            Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
            where TValue : class
        {
            return set.BindOneWayNullifyOnDispose(target, ToSetter(targetProperty), source);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Expression<Func<TSource, TValue>> source,
            TChildTarget target,
            Action<TChildTarget, TValue> action)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            return set.BindOneWay(target, action, source);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Expression<Func<TSource, TValue>> source,
            TChildTarget target,
            Action<TChildTarget, TValue> action)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
            where TValue : class
        {
            return set.BindOneWayNullifyOnDispose(target, action, source);
        }

        /// <summary>
        /// Takes the result of an inner call on the same set first, so the grid area's collection
        /// bindings can be written as one nested expression.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            MvxFluentBindingDescriptionSet<TOwningTarget, TSource> chained,
            TChildTarget target,
            Action<TChildTarget, TValue> action,
            Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
            where TValue : class
        {
            return set.BindOneWayNullifyOnDispose(target, action, source);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBounds<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Expression<Func<TSource, IBoundsViewModel>> source,
            TChildTarget target)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IViewWithBounds
        {
            return set.BindBounds(target, source);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProtectionDirtyPrice<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Expression<Func<TSource, IChartProtectionViewModel>> source,
            TChildTarget target)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : FakeProtectionDetailsView
        {
            return set.BindProtectionDirtyPrice(target, source);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TChildTarget, TChildTargetProperty>> targetProperty,
            Expression<Func<TSource, TSourceProperty>> source,
            ValueConverter<TSourceProperty, TChildTargetProperty> converter,
            MvxBindingMode mode)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            return set.BindProperty(target, targetProperty, source, converter, null, mode);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> source,
            ValueConverter<TSourceProperty, ViewStates> converter,
            object fallbackValue)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            return set.BindVisibility(target, source, converter, fallback: fallbackValue);
        }

        private static Action<TTarget, TValue> ToSetter<TTarget, TValue>(Expression<Func<TTarget, TValue>> property)
        {
            var body = property.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : property.Body;
            var member = (MemberExpression)body;
            var value = Expression.Parameter(typeof(TValue), "value");
            var assign = Expression.Assign(member, Expression.Convert(value, member.Type));
            return Expression.Lambda<Action<TTarget, TValue>>(assign, property.Parameters[0], value).Compile();
        }
    }
}
