/*
 * MvvmCross setup for the Android app. It wraps most initialization steps in a startup performance
 * measurement and registers the app's custom binding for a numeric control's initial value. Each
 * measured override only calls the base implementation inside a using block, so the measurement
 * ends when the block exits, even when an exception is thrown. After secondary initialization, the
 * resolved initialization task is marked complete so that code waiting on MvvmCross startup can go
 * on.
 */
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Configuration;
using Common.Domain.Application;
using Mobile.Droid.miriNex.ValueSources;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.miriNex
{
    public class Setup : MvxSetup
    {
        
        public override void InitializeSecondary()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                base.InitializeSecondary();
            }

            // Runs outside the measured block, so the timing covers only the base work. If
            // base.InitializeSecondary throws, this step is skipped and the task stays incomplete.
            RootResolver
                .Instance
                .Resolve<IMvxInitializationTask>()
                .TrySetCompleted();
        }
        
        protected override IMvxMainThreadDispatcher CreateViewDispatcher()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                // Returning from inside the using block still ends the measurement before the
                // caller gets the dispatcher.
                return new MvxAndroidMainThreadDispatcher();
            }
        }
        protected override void InitializeLastChance()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                // The binding builder is set up before the base last-chance step, inside the same
                // measurement.
                InitializeBindingBuilder();

                base.InitializeLastChance();
            }
        }
        
        /// <summary>
        /// The app's custom target bindings, named as the binding-set extensions bind them.
        /// </summary>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // A binding named "InitialValue" on a NumericControl is served by
            // NumericControlInitialValueBinding. It is registered before the base factories are
            // filled.
            registry.RegisterCustomBindingFactory<NumericControl>("InitialValue",
                control => new NumericControlInitialValueBinding(control));

            base.FillTargetFactories(registry);
        }

        protected override IMvxIoCProvider CreateIocProvider()
        {
            // Unlike the other overrides, this measurement is given an explicit name, level and
            // kind instead of the parameterless call.
            using (StartupPerformanceService
                .Instance
                .Measure(nameof(CreateIocProvider), PerformanceEventLevel.Normal, PerformanceEventKind.Default))
            {
                return base.CreateIocProvider();
            }
        }
        
        public override void Initialize()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                base.Initialize();
            }
        }
        
        public override void InitializePrimary()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                base.InitializePrimary();
            }
        }
        
        protected override void InitializeSingletonCache()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                base.InitializeSingletonCache();
            }
        }
        
        protected override void InitializeSettings()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                base.InitializeSettings();
            }
        }
        
        protected override IMvxSettings CreateSettings()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                return base.CreateSettings();
            }
        }
        
        protected override void InitializeIoC()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                base.InitializeIoC();
            }
        }
        protected override void InitializeViewDispatcher()
        {
            using (StartupPerformanceService
                .Instance
                .Measure())
            {
                base.InitializeViewDispatcher();
            }
        }
    }
}
