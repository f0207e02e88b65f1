// Stand-in for MvvmCross: one live binding between source path(s) on the data context and a target binding.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using MvvmCross.Binding.Bindings.Source;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.Bindings
{
    public sealed class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly IMvxTargetBinding _target;
        private readonly IReadOnlyList<IReadOnlyList<MvxSourceStep>> _sourcePaths;
        private readonly IMvxValueCombiner _combiner;
        private readonly IValueConverter _converter;
        private readonly object _converterParameter;
        private readonly object _fallbackValue;
        private readonly MvxBindingMode _mode;
        private MvxSourcePathObserver[] _observers = new MvxSourcePathObserver[0];
        private bool _updatingTarget;
        private bool _disposed;

        public MvxFullBinding(
            IMvxTargetBinding target,
            IReadOnlyList<IReadOnlyList<MvxSourceStep>> sourcePaths,
            IMvxValueCombiner combiner,
            IValueConverter converter,
            object converterParameter,
            object fallbackValue,
            MvxBindingMode mode)
        {
            _target = target;
            _sourcePaths = sourcePaths;
            _combiner = combiner;
            _converter = converter;
            _converterParameter = converterParameter;
            _fallbackValue = fallbackValue;
            _mode = mode == MvxBindingMode.Default ? target.DefaultMode : mode;
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _target.ValueChanged += OnTargetValueChanged;
                _target.SubscribeToEvents();
            }
        }

        public object DataContext
        {
            set
            {
                if (_disposed)
                {
                    return;
                }

                DisposeObservers();
                bool updatesTarget = _mode != MvxBindingMode.OneWayToSource;
                bool keepsListening = _mode != MvxBindingMode.OneTime;
                Action changed = keepsListening && updatesTarget ? UpdateTarget : (Action)(() => { });
                _observers = _sourcePaths.Select(path => new MvxSourcePathObserver(path, value, changed)).ToArray();
                if (updatesTarget)
                {
                    UpdateTarget();
                }

                if (!keepsListening)
                {
                    DisposeObservers();
                }
            }
        }

        private void UpdateTarget()
        {
            object value = ReadSource();
            if (value == MvxBindingConstant.DoNothing)
            {
                return;
            }

            if (value == MvxBindingConstant.UnsetValue)
            {
                value = _fallbackValue;
            }

            RunOnMainThread(() =>
            {
                if (_disposed)
                {
                    return;
                }

                _updatingTarget = true;
                try
                {
                    _target.SetValue(value);
                }
                finally
                {
                    _updatingTarget = false;
                }
            });
        }

        private object ReadSource()
        {
            if (_observers.Length == 0)
            {
                return MvxBindingConstant.UnsetValue;
            }

            object value;
            if (_combiner != null)
            {
                _combiner.TryGetValue(_observers.Select(o => o.Value).ToArray(), out value);
            }
            else
            {
                value = _observers[0].Value;
            }

            if (_converter != null && value != MvxBindingConstant.UnsetValue)
            {
                try
                {
                    value = _converter.Convert(value, _converterParameter);
                }
                catch (Exception exception)
                {
                    // As MvvmCross does: a failing converter is reported and the binding takes its fallback.
                    Log.Warn("MvxBind", $"Problem seen during binding execution for {_converter.GetType().Name} - problem {exception}");
                    value = MvxBindingConstant.UnsetValue;
                }
            }

            return value;
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            if (_updatingTarget || _disposed || _observers.Length != 1)
            {
                return;
            }

            object value = _converter != null ? _converter.ConvertBack(e.Value, _converterParameter) : e.Value;
            if (value != MvxBindingConstant.UnsetValue && value != MvxBindingConstant.DoNothing)
            {
                _observers[0].TrySetValue(value);
            }
        }

        private static void RunOnMainThread(Action action)
        {
            IMvxMainThreadDispatcher dispatcher = MvxMainThreadDispatcher.Instance;
            if (dispatcher == null)
            {
                action();
                return;
            }

            dispatcher.RequestMainThreadAction(action);
        }

        private void DisposeObservers()
        {
            foreach (MvxSourcePathObserver observer in _observers)
            {
                observer.Dispose();
            }

            _observers = new MvxSourcePathObserver[0];
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            DisposeObservers();
            _target.ValueChanged -= OnTargetValueChanged;
            _target.Dispose();
        }
    }
}
