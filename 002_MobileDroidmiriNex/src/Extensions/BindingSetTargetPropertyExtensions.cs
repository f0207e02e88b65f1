/*
 * Shapes fluent MvvmCross bindings for the chart views. Each overload configures one binding on
 * the given set through Bind, a target property or a target binding factory, the source and
 * usually a mode, then returns the same set so calls can be chained or nested. Target properties
 * given as expressions are either handed to For unchanged or, in the nullify-on-dispose form,
 * compiled by ToSetter into an assignment delegate and routed into the action-based overload. The
 * action-based overloads wrap their delegate in a one-way action target binding, built for each
 * target by ForTargetBindingFactory.
 */
using System;
using System.Linq.Expressions;
using Android.Runtime;
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Bindings;
using Mobile.ViewModels.Base.MvcAbstractions;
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
        /// <summary>
        /// Same-type one-way binding: the target property expression and the source expression must
        /// both yield TValue, so no converter is applied.
        /// </summary>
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
            // A target of type Android.Graphics.Color? selects this overload rather than the
            // generic one, because the source is the view models' colour type.
            // PclColorToAndroidColorConverter bridges the two types.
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
            // ToSetter turns, for example, v => v.Adapter into (v, value) => v.Adapter = value.
            // The call then goes to the action overload below with that delegate.
            return BindOneWayNullifyOnDispose(set, source, target, ToSetter(targetProperty));
        }

        /// <summary>
        /// Runs an action supplied by the caller instead of setting a named property; the target
        /// must be a Java-backed object.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Expression<Func<TSource, TValue>> source,
            TChildTarget target,
            Action<TChildTarget, TValue> action)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            // The factory receives the target and builds a new AndroidOneWayActionBinding around
            // the same action.
            set.Bind(target)
                .ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TValue>(v, action))
                .To(source)
                .OneWay();
            return set;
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
            // Same wiring as the plain action overload, but with
            // AndroidOneWayActionSetToNullAfterBindingBinding as the target binding; TValue is
            // constrained to reference types.
            set.Bind(target)
                .ForTargetBindingFactory(v => new AndroidOneWayActionSetToNullAfterBindingBinding<TChildTarget, TValue>(v, action))
                .To(source)
                .OneWay();
            return set;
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
            // The chained argument is not read here. It was already evaluated, and so had already
            // added its binding, before this body runs.
            return BindOneWayNullifyOnDispose(set, source, target, action);
        }

        /// <summary>
        /// No mode is set, so the binding's mode comes from MvvmCross's default resolution for
        /// ViewBoundsBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBounds<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Expression<Func<TSource, IBoundsViewModel>> source,
            TChildTarget target)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IViewWithBounds
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewBoundsBinding(v))
                .To(source);
            return set;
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
            // The converter is passed with a null parameter, and the mode is exactly the one the
            // caller gives.
            set.Bind(target).For(targetProperty).To(source).Mode(mode).WithConversion(converter, null);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> source,
            ValueConverter<TSourceProperty, ViewStates> converter,
            ViewStates? fallbackValue)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            // Without a fallback the view is Gone when the source cannot be read. The fallback is typed, so calls
            // whose fourth argument is a converter parameter (a state, a flag) take the overload that passes it on.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(source)
                .WithConversion(converter, null)
                .WithFallback(fallbackValue ?? ViewStates.Gone);
            return set;
        }

        /// <summary>
        /// Builds an assignment delegate from a property-access expression such as v =&gt; v.Prop.
        /// </summary>
        private static Action<TTarget, TValue> ToSetter<TTarget, TValue>(Expression<Func<TTarget, TValue>> property)
        {
            // A cast in the lambda, as in v => (SomeType)v.Prop, appears as a Convert node. It is
            // stripped so that the member itself becomes the assignment target.
            var body = property.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : property.Body;
            // Anything other than a member access, such as a method call, fails this cast with an
            // InvalidCastException.
            var member = (MemberExpression)body;
            var value = Expression.Parameter(typeof(TValue), "value");
            // The value is converted to the member's declared type, so in the example above a
            // SomeType value is assigned to Prop's own type. Expression.Assign throws if the
            // property has no setter.
            var assign = Expression.Assign(member, Expression.Convert(value, member.Type));
            // The lambda's own parameter is reused, so the member access inside the assignment
            // refers to the delegate's first argument.
            return Expression.Lambda<Action<TTarget, TValue>>(assign, property.Parameters[0], value).Compile();
        }
    }
}
