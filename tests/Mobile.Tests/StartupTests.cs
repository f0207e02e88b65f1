/*
 * Runs a real root container and a RootBootstrapper subclass, and records in a shared list the
 * order in which startup steps run. A QueueExecutor serves as both the UI-thread executor and the
 * main-thread executor, and only queues actions until RunAll is called. This splits startup into
 * two parts. StartInitialization itself runs the root services and MvvmCross setup. The UI-thread
 * first action and the main bootstrapper run only once the queue is drained, and they complete the
 * Initialization task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application;
using Core.Container;
using Core.Container.Build;
using Core.Framework.Extension.Tasks;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.Infrastructure.Threading;
using MvvmCross.Core.Platform;
using MvvmCross.Platform.Core;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Appended to by the bootstrapper subclass, by the setup and by the substituted main
        /// bootstrapper, so its order is the order the steps ran in.
        /// </summary>
        private readonly List<string> _steps = new List<string>();

        [Fact]
        public async Task RootStartPublishesTheRootContainerThenRunsTheRootServicesMvvmCrossAndTheMainBootstrapper()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new Mobile.Infrastructure.AssemblyModuleForRootContainer());
            var executor = new QueueExecutor();
            // One executor instance is registered under both interfaces, so every action queued by
            // either interface waits in the same queue.
            builder.RegisterInstance(executor).As<IUIThreadExecutor>().As<IMainThreadExecutor>();
            builder.RegisterInstance(Substitute.For<IMobileDummyLoggerStrategyFactory>()).As<IMobileDummyLoggerStrategyFactory>();
            var logServiceFactory = Substitute.For<ILogServiceFactory>();
            // Each Create returns a new LogService at Info level.
            logServiceFactory.Create().Returns(_ => new LogService(LogLevel.Info, () => false, new SchedulerTaskFactory(), TaskScheduler.Default));
            builder.RegisterInstance(logServiceFactory).As<ILogServiceFactory>();
            builder.RegisterInstance(Substitute.For<IMobileExceptionHandler>()).As<IMobileExceptionHandler>();
            var mainBootstrapper = Substitute.For<IMainBootstrapper>();
            // Records "main" when the main bootstrapper's Initialize is called.
            mainBootstrapper.When(b => b.Initialize()).Do(_ => _steps.Add("main"));
            builder.RegisterInstance(mainBootstrapper).As<IMainBootstrapper>();
            // Runs the main bootstrapper's initialization through the queued executor rather than
            // straight away.
            builder.RegisterInstance<IMainBootstrapperInitializationStrategy>(new OnExecutorStrategy(executor)).As<IMainBootstrapperInitializationStrategy>();
            IContainer container = builder.Build();

            var bootstrapper = new TestRootBootstrapper(container, new TestSetup(_steps), _steps);
            bootstrapper.StartInitialization();

            // StartInitialization makes the root container available through
            // RootResolver.Instance: both resolve the same main bootstrapper instance.
            Assert.Same(container.Resolve<IMainBootstrapper>(), RootResolver.Instance.Resolve<IMainBootstrapper>());
            Assert.Equal(new[] { "root services", "mvvmcross" }, _steps);
            // Nothing queued has run yet, so initialization is still pending.
            Assert.False(bootstrapper.Initialization.IsCompleted);

            // Runs the UI-thread first action and then the main bootstrapper's Initialize, which
            // completes the Initialization task.
            executor.RunAll();
            await bootstrapper.Initialization;

            Assert.Equal(new[] { "root services", "mvvmcross", "ui first action", "main" }, _steps);
        }

        private sealed class TestRootBootstrapper : RootBootstrapper
        {
            private readonly List<string> _steps;

            public TestRootBootstrapper(IContainer rootContainer, MvxSetup mvxSetup, List<string> steps)
                : base(rootContainer, mvxSetup)
            {
                _steps = steps;
            }

            protected override void InitializeRootServices()
            {
                // The base work runs first, so each step is recorded after that work has finished.
                base.InitializeRootServices();
                _steps.Add("root services");
            }

            protected override void OnUIThreadFirstAction()
            {
                base.OnUIThreadFirstAction();
                _steps.Add("ui first action");
            }
        }

        private sealed class TestSetup : MvxSetup
        {
            private readonly List<string> _steps;

            public TestSetup(List<string> steps)
            {
                _steps = steps;
            }

            /// <summary>
            /// Overridden without calling base, so MvvmCross setup here only records its step.
            /// </summary>
            public override void Initialize()
            {
                _steps.Add("mvvmcross");
            }

            protected override IMvxMainThreadDispatcher CreateViewDispatcher()
            {
                throw new NotSupportedException("The test setup has no views.");
            }
        }

        private sealed class QueueExecutor : IUIThreadExecutor, IMainThreadExecutor
        {
            private readonly Queue<Action> _actions = new Queue<Action>();

            public int? ThreadId => Environment.CurrentManagedThreadId;

            public void Execute(Action action) => _actions.Enqueue(action);

            public void RunAll()
            {
                // The count is checked again before every action, so actions queued while the
                // queue is drained also run in the same call.
                while (_actions.Count > 0)
                {
                    _actions.Dequeue()();
                }
            }
        }

        private sealed class OnExecutorStrategy : IMainBootstrapperInitializationStrategy
        {
            private readonly IMainThreadExecutor _executor;

            public OnExecutorStrategy(IMainThreadExecutor executor)
            {
                _executor = executor;
            }

            /// <summary>
            /// The returned task completes only when the executor runs the queued action, after
            /// Initialize has returned.
            /// </summary>
            public Task RunAsync(IMainBootstrapper mainBootstrapper)
            {
                var completion = new TaskCompletionSource<bool>();
                _executor.Execute(() =>
                {
                    mainBootstrapper.Initialize();
                    completion.SetResult(true);
                });
                return completion.Task;
            }
        }
    }
}
