// Stand-in for MvvmCross: follows a source path and re-reads it when any level raises PropertyChanged.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.Bindings.Source
{
    public sealed class MvxSourcePathObserver : IDisposable
    {
        private readonly IReadOnlyList<MvxSourceStep> _steps;
        private readonly Action _changed;
        private readonly object[] _values;
        private readonly object[] _subscribed;
        private readonly PropertyChangedEventHandler[] _propertyHandlers;
        private readonly NotifyCollectionChangedEventHandler[] _collectionHandlers;
        private bool _disposed;

        public MvxSourcePathObserver(IReadOnlyList<MvxSourceStep> steps, object root, Action changed)
        {
            _steps = steps;
            _changed = changed;
            _values = new object[steps.Count + 1];
            _subscribed = new object[steps.Count];
            _propertyHandlers = new PropertyChangedEventHandler[steps.Count];
            _collectionHandlers = new NotifyCollectionChangedEventHandler[steps.Count];
            _values[0] = root ?? MvxBindingConstant.UnsetValue;
            Refresh(0);
        }

        /// <summary>The value at the end of the path, or UnsetValue when a level on the way is null.</summary>
        public object Value { get; private set; } = MvxBindingConstant.UnsetValue;

        public bool TrySetValue(object value)
        {
            int last = _steps.Count - 1;
            if (_disposed || last < 0 || _values[last] == null || _values[last] == MvxBindingConstant.UnsetValue)
            {
                return false;
            }

            _steps[last].SetValue(_values[last], value);
            return true;
        }

        private void Refresh(int level)
        {
            for (int i = level; i < _steps.Count; i++)
            {
                Unsubscribe(i);
                object source = _values[i];
                if (source == null || source == MvxBindingConstant.UnsetValue)
                {
                    _values[i + 1] = MvxBindingConstant.UnsetValue;
                    continue;
                }

                Subscribe(i, source);
                _values[i + 1] = ReadStep(_steps[i], source);
            }

            Value = _values[_steps.Count];
        }

        private static object ReadStep(MvxSourceStep step, object source)
        {
            try
            {
                return step.GetValue(source);
            }
            catch (TargetInvocationException)
            {
                return MvxBindingConstant.UnsetValue;
            }
        }

        private void Subscribe(int level, object source)
        {
            MvxSourceStep step = _steps[level];
            _subscribed[level] = source;
            if (source is INotifyPropertyChanged notifying)
            {
                _propertyHandlers[level] = (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == step.PropertyName)
                    {
                        OnLevelChanged(level);
                    }
                };
                notifying.PropertyChanged += _propertyHandlers[level];
            }

            if (step.IsIndexer && source is INotifyCollectionChanged collection)
            {
                _collectionHandlers[level] = (sender, e) => OnLevelChanged(level);
                collection.CollectionChanged += _collectionHandlers[level];
            }
        }

        private void Unsubscribe(int level)
        {
            object source = _subscribed[level];
            _subscribed[level] = null;
            if (_propertyHandlers[level] != null && source is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged -= _propertyHandlers[level];
            }

            if (_collectionHandlers[level] != null && source is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged -= _collectionHandlers[level];
            }

            _propertyHandlers[level] = null;
            _collectionHandlers[level] = null;
        }

        private void OnLevelChanged(int level)
        {
            if (_disposed)
            {
                return;
            }

            Refresh(level);
            _changed();
        }

        public void Dispose()
        {
            _disposed = true;
            for (int i = 0; i < _steps.Count; i++)
            {
                Unsubscribe(i);
            }
        }
    }
}
