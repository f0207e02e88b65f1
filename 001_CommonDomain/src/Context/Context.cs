/*
 * Wraps one value of type T, logs its creation and each real change under a logger named by type
 * and runtime id, and raises ValueChanged after every change. Setting a value that is Equals to
 * the current one does nothing. Otherwise the field is updated first, then OnValueChanged runs
 * with the old and new values, and only then are ValueChanged subscribers notified.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;

namespace Common.Domain.Context
{
    public class Context<T> : IContext<T>
    {
        private readonly ILogger _logger;
        private T _value;

        public Context(T value)
        {
            _value = value;

            RuntimeId = RuntimeIdProvider.GenerateId();
            _logger = LoggerFactory.GetClassLogger($"Context<{typeof(T).Name}>#{RuntimeId}");
            _logger.Info($"Create Context with value {value}");
        }

        public long RuntimeId { get; }

        #region Implementation of IContext<out T>

        public event Action ValueChanged;

        public T Value
        {
            get => _value;
            set
            {
                // Static object.Equals handles nulls, so setting null over null is a no-op.
                if (Equals(_value, value))
                    return;

                var oldValue = _value;
                _value = value;

                _logger.Info($"Set value {value}");
                
                OnValueChanged(oldValue, value);

                ValueChanged.Raise();
            }
        }

        protected virtual void OnValueChanged(T oldValue, T newValue)
        {
        }

        #endregion
    }
}
