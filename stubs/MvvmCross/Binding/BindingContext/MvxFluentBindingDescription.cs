// Stand-in for MvvmCross: describes one binding: target property or binding factory, source path(s), mode, conversion.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Android.Util;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Source;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentBindingDescription
    {
        private readonly TTarget _target;
        private string _targetName;
        private PropertyInfo _targetProperty;
        private Func<TTarget, IMvxTargetBinding> _targetBindingFactory;
        private IReadOnlyList<MvxSourceStep>[] _sourcePaths = { new MvxSourceStep[0] };
        private IMvxValueCombiner _combiner;
        private IValueConverter _converter;
        private object _converterParameter;
        private object _fallbackValue;
        private MvxBindingMode _mode = MvxBindingMode.Default;

        public MvxFluentBindingDescription(TTarget target)
        {
            _target = target;
        }

        object IMvxFluentBindingDescription.Target => _target;

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            _targetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For<TTargetProperty>(Expression<Func<TTarget, TTargetProperty>> targetProperty)
        {
            _targetName = MvxSourcePathParser.TargetName(targetProperty);
            _targetProperty = ((MemberExpression)StripConvert(targetProperty.Body)).Member as PropertyInfo;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ForTargetBindingFactory(Func<TTarget, IMvxTargetBinding> targetBindingFactory)
        {
            _targetBindingFactory = targetBindingFactory;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ForTargetBindingFactory<TView, TBinding>(Func<TView, TBinding> targetBindingFactory)
            where TBinding : IMvxTargetBinding
        {
            _targetBindingFactory = target => targetBindingFactory((TView)(object)target);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To<TSourceProperty>(Expression<Func<TSource, TSourceProperty>> sourceProperty)
        {
            _sourcePaths = new[] { MvxSourcePathParser.Parse(sourceProperty) };
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ByCombining(IMvxValueCombiner combiner, params Expression<Func<TSource, object>>[] sourceProperties)
        {
            _combiner = combiner;
            _sourcePaths = sourceProperties.Select(MvxSourcePathParser.Parse).ToArray();
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
        {
            _mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => Mode(MvxBindingMode.OneWay);

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay() => Mode(MvxBindingMode.TwoWay);

        public MvxFluentBindingDescription<TTarget, TSource> OneTime() => Mode(MvxBindingMode.OneTime);

        public MvxFluentBindingDescription<TTarget, TSource> OneWayToSource() => Mode(MvxBindingMode.OneWayToSource);

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IValueConverter converter, object converterParameter = null)
        {
            _converter = converter;
            _converterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallbackValue)
        {
            _fallbackValue = fallbackValue;
            return this;
        }

        IMvxUpdateableBinding IMvxFluentBindingDescription.CreateBinding()
        {
            IMvxTargetBinding targetBinding = CreateTargetBinding();
            return targetBinding == null
                ? null
                : new MvxFullBinding(targetBinding, _sourcePaths, _combiner, _converter, _converterParameter, _fallbackValue, _mode);
        }

        private IMvxTargetBinding CreateTargetBinding()
        {
            if (_target == null)
            {
                Log.Warn("MvxBind", $"Binding target of type {typeof(TTarget).Name} is null; binding skipped");
                return null;
            }

            if (_targetBindingFactory != null)
            {
                return _targetBindingFactory(_target);
            }

            // A binding that names no target property binds the view's default one, as the Android binding
            // builder registers it (a text view's text).
            _targetName ??= _target is Android.Widget.TextView ? "Text" : null;
            // Every TextView, a Button included, falls back to Text here, while the real Android
            // binding builder keeps a per-type table of default names that gives a Button Click.
            if (_targetName == null)
            {
                throw new MvxException("Binding on {0} names no target property", _target);
            }

            if (_targetProperty != null && !_target.GetType().GetProperties().Any(p => p.Name == _targetName))
            {
                return new MvxWithEventPropertyInfoTargetBinding(_target, _targetProperty);
            }

            IMvxTargetBindingFactory factory = Mvx.TryResolve(out IMvxTargetBindingFactory registered)
                ? registered
                : new ReflectionBasedTargetBindingFactory();
            IMvxTargetBinding binding = factory.CreateBinding(_target, _targetName);
            if (binding == null)
            {
                string source = string.Join(", ", _sourcePaths.Select(path => string.Join(".", path.Select(step => step.PropertyName))));
                Log.Warn("MvxBind", $"Failed to create target binding for binding {_targetName} for {source} on {_target.GetType().Name}");
            }

            return binding;
        }

        private static Expression StripConvert(Expression expression)
        {
            return expression is UnaryExpression unary && unary.NodeType == ExpressionType.Convert ? unary.Operand : expression;
        }
    }
}
