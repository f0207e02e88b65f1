using System;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Raises <see cref="Activated"/> or <see cref="Deactivated"/> when <see cref="IsActive"/>
    /// really changes.
    /// </summary>
    public abstract class ApplicationStateBase : IApplicationState
    {
        private bool _isActive;

        public event Action Activated;

        public event Action Deactivated;

        public bool IsActive
        {
            get => _isActive;
            protected set
            {
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;
                (value ? Activated : Deactivated)?.Invoke();
            }
        }
    }
}
