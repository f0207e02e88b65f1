/*
 * Wraps an Autofac registration builder so that callers can add further services to a registration
 * after it is made. Each call adds one service to the same builder and returns this, so calls can
 * be chained. AsSelf uses the implementation type given at construction, which for instance
 * registrations is the instance's runtime type.
 */
using System;
using Autofac.Builder;

namespace Core.Container.Build
{
    internal sealed class Registration<TLimit, TActivatorData, TStyle> : IRegistration
    {
        private readonly IRegistrationBuilder<TLimit, TActivatorData, TStyle> _builder;
        private readonly Type _implementationType;

        public Registration(IRegistrationBuilder<TLimit, TActivatorData, TStyle> builder, Type implementationType)
        {
            _builder = builder;
            _implementationType = implementationType;
        }

        public IRegistration As<TService>()
        {
            _builder.As(typeof(TService));
            return this;
        }

        public IRegistration As(Type serviceType)
        {
            _builder.As(serviceType);
            return this;
        }

        public IRegistration AsSelf()
        {
            _builder.As(_implementationType);
            return this;
        }
    }
}
