// Stand-in for MvvmCross: the start-up steps, in order; the app's Setup overrides them.
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Core.Platform
{
    public abstract class MvxSetup
    {
        public virtual void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        public virtual void InitializePrimary()
        {
            InitializeIoC();
            InitializeSettings();
            InitializeSingletonCache();
        }

        public virtual void InitializeSecondary()
        {
            InitializeViewDispatcher();
            InitializeLastChance();
        }

        protected virtual void InitializeIoC()
        {
            IMvxIoCProvider provider = CreateIocProvider();
            Mvx.IoCProvider = provider;
            provider.RegisterSingleton(provider);
        }

        protected virtual IMvxIoCProvider CreateIocProvider()
        {
            return new MvxSimpleIoCContainer();
        }

        protected virtual void InitializeSettings()
        {
            Mvx.RegisterSingleton(CreateSettings());
        }

        protected virtual IMvxSettings CreateSettings()
        {
            return new MvxSettings();
        }

        protected virtual void InitializeSingletonCache()
        {
            MvxSingletonCache.Settings = Mvx.Resolve<IMvxSettings>();
        }

        protected virtual void InitializeViewDispatcher()
        {
            IMvxMainThreadDispatcher dispatcher = CreateViewDispatcher();
            MvxMainThreadDispatcher.Instance = dispatcher;
            Mvx.RegisterSingleton(dispatcher);
        }

        protected abstract IMvxMainThreadDispatcher CreateViewDispatcher();

        /// <summary>
        /// Registers the target binding factory unless one is registered already: the registry that
        /// <see cref="FillTargetFactories"/> fills, over the reflection factory.
        /// </summary>
        protected virtual void InitializeBindingBuilder()
        {
            if (!Mvx.CanResolve<IMvxTargetBindingFactory>())
            {
                var registry = new MvxTargetBindingFactoryRegistry(new ReflectionBasedTargetBindingFactory());
                FillTargetFactories(registry);
                Mvx.RegisterSingleton<IMvxTargetBindingFactory>(registry);
            }
        }

        /// <summary>The app registers its custom target bindings (by view type and name) here.</summary>
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        /// <summary>Last step; marks the setup done.</summary>
        protected virtual void InitializeLastChance()
        {
            IsInitialized = true;
        }

        public bool IsInitialized { get; private set; }
    }
}
