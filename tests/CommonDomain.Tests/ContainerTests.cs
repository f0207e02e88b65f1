/*
 * Builds the real container: the root module first, then a lifetime scope with the assembly module
 * and stubs for the settings folder, build configuration and timer factory. The test checks that
 * registrations resolve and that a few of them behave as expected. The temporary folder is removed
 * at the end if anything created it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Drawings;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using Common.Domain.Trading.Positions.Modification;
using Core.Container.Build;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void ModulesAndExportedClassesResolveTogether()
        {
            var folder = Path.Combine(Path.GetTempPath(), "miriNexTests", Guid.NewGuid().ToString());
            var paths = Substitute.For<IApplicationSettingsFolderPathService>();
            paths.GetSettingsDirectory().Returns(folder);
            var root = new ContainerBuilder();
            root.RegisterModule(new AssemblyModuleForRootContainer());
            using var container = root.Build();
            using var scope = container.BeginLifetimeScope(builder =>
            {
                builder.RegisterModule(new AssemblyModule());
                builder.RegisterInstance(paths).As<IApplicationSettingsFolderPathService>();
                builder.RegisterInstance(Substitute.For<IBuildConfiguration>()).As<IBuildConfiguration>();
                builder.RegisterInstance(Substitute.For<IPowerConsumingMainThreadTimerFactory>()).As<IPowerConsumingMainThreadTimerFactory>();
            });

            var drawings = scope.Resolve<IMainThreadDrawingRepository>();
            // Within a scope the drawing repository is one shared instance, so a drawing added
            // through it is seen by every resolver.
            Assert.Same(drawings, scope.Resolve<IMainThreadDrawingRepository>());
            drawings.AddDrawing("EURUSD", DrawingType.TrendLine, false);
            Assert.Single(drawings.Items);

            // Exactly five modify actions are registered.
            Assert.Equal(5, scope.Resolve<IEnumerable<IModifyAction>>().Count());
            Assert.NotNull(scope.Resolve<ILocalTimeService>());
            // With a blank build configuration stub, the live default leverage comes out as 100.
            Assert.Equal(100, scope.Resolve<ICreateAccountSettingsFactory>().CreateLiveAccountSettings("Broker", "plant").DefaultLeverage);
            // The trading sessions calculator resolved here already reports ready.
            Assert.True(scope.Resolve<ITradingSessionsCalculator>().IsReady);
            // One object serves both the time service and the time offset service.
            Assert.Same(scope.Resolve<IUserTimeService>(), scope.Resolve<Common.Domain.User.IUserTimeOffsetService>());
            Assert.NotNull(scope.Resolve<ISymbolTradingSessionValueSourceFactory>());
            // The folder exists only if something wrote settings, so it is checked before
            // deletion.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
