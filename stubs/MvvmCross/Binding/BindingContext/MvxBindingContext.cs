// Stand-in for MvvmCross: a binding context; a new data context is handed to every binding.
using System;
using System.Collections.Generic;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        public MvxBindingContext()
        {
        }

        public MvxBindingContext(object dataContext)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                {
                    return;
                }

                _dataContext = value;
                foreach (IMvxUpdateableBinding binding in _bindings.ToArray())
                {
                    binding.DataContext = value;
                }

                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The target argument is ignored here, while MvvmCross keeps each binding with its target
        /// so that one target's bindings can be cleared.
        /// </summary>
        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            _bindings.Add(binding);
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            IMvxUpdateableBinding[] bindings = _bindings.ToArray();
            _bindings.Clear();
            foreach (IMvxUpdateableBinding binding in bindings)
            {
                binding.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                ClearAllBindings();
            }
        }
    }
}
