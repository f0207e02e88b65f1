/*
 * Tests the container wrapper built on Autofac: a module registers a singleton clock and a
 * per-dependency greeter, Build creates a container in a chosen attribute mode, and the tests
 * resolve through the container, child lifetime scopes and generated factories. Export-attributed
 * classes are registered only when attributes are read, and the tests compare this between two
 * containers and a child scope.
 */
using Autofac.Core.Registration;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Application.Mappings.Registration;
using Xunit;

namespace Core.Tests.Container
{
    public class ContainerTests
    {
        public interface IClock
        {
        }

        public interface IGreeter
        {
            IClock Clock { get; }
        }

        public interface IExported
        {
            IClock Clock { get; }
        }

        public sealed class Clock : IClock
        {
        }

        public sealed class Greeter : IGreeter
        {
            public Greeter(IClock clock, string name)
            {
                Clock = clock;
                Name = name;
            }

            public IClock Clock { get; }

            public string Name { get; }
        }

        [Export(InstanceKind.SingleInstance, typeof(IExported))]
        public sealed class Exported : IExported
        {
            public Exported(IClock clock)
            {
                Clock = clock;
            }

            public IClock Clock { get; }
        }

        private sealed class Module : IAssemblyModule
        {
            public void RegisterServices(IContainerBuilder builder)
            {
                // AsSelf adds the concrete Clock as a service, and it is expected to resolve to
                // the same single instance as IClock.
                builder.RegisterSingleInstance<Clock, IClock>().AsSelf();
                builder.RegisterInstancePerDependency<Greeter, IGreeter>();
            }
        }

        /// <summary>
        /// Ignore is the default, so Exported stays unregistered unless a caller asks for
        /// reflection.
        /// </summary>
        private static IContainer Build(AttributeHandlingMode mode = AttributeHandlingMode.Ignore)
        {
            var builder = new ContainerBuilder { AttributeHandlingMode = mode };
            builder.RegisterModule(new Module());
            return builder.Build();
        }

        [Fact]
        public void ModuleRegistrationsResolveAndSingleInstancesStaySingle()
        {
            using IContainer container = Build();

            var clock = container.Resolve<IClock>();

            Assert.Same(clock, container.Resolve<IClock>());
            Assert.Same(clock, container.Resolve<Clock>());
            using ILifetimeScope scope = container.BeginLifetimeScope();
            Assert.Same(clock, scope.Resolve<IClock>());
            // A scope hands back the root container for IContainer, not itself.
            Assert.Same(container, scope.Resolve<IContainer>());
        }

        [Fact]
        public void ResolveWithParameterFillsTheConstructorArgumentOfThatType()
        {
            using IContainer container = Build();

            // The string parameter is matched to Greeter's name argument by its type, while the
            // clock is still supplied from the registrations.
            var greeter = (Greeter)container.Resolve<IGreeter>(Parameter.From("Ann"));

            Assert.Equal("Ann", greeter.Name);
            Assert.Same(container.Resolve<IClock>(), greeter.Clock);
            // The per-dependency registration gives a new Greeter on every resolve.
            Assert.NotSame(greeter, container.Resolve<IGreeter>(Parameter.From("Bob")));
        }

        [Fact]
        public void ExportedClassesAreFoundOnlyWhenAttributesAreRead()
        {
            using IContainer withExports = Build(AttributeHandlingMode.UseSlowReflection);
            using IContainer withoutExports = Build();

            var exported = withExports.Resolve<IExported>();

            Assert.Same(withExports.Resolve<IClock>(), exported.Clock);
            Assert.Same(exported, withExports.Resolve<IExported>());
            // With attributes ignored, the Export on Exported is never seen.
            Assert.False(withoutExports.TryResolve<IExported>(out _));
        }

        [Fact]
        public void MissingRegistrationThrows()
        {
            using IContainer container = Build();

            Assert.Throws<ComponentNotRegisteredException>(() => container.Resolve<IExported>());
        }

        [Fact]
        public void ChildScopesReadExportsAndResolveFromTheirOwnRegistrations()
        {
            using IContainer container = Build();

            // Module registers no factory, yet this one resolves; Create passes its string to the
            // constructor as Parameter.From does.
            var greeter = (Greeter)container.Resolve<IFactory<string, IGreeter>>().Create("Ann");
            Assert.Equal("Ann", greeter.Name);

            using ILifetimeScope child = container.BeginLifetimeScope(b => b.RegisterModule(new Module()));
            // The child reads Export attributes even though the root ignores them, and Exported
            // takes the child's clock.
            Assert.Same(child.Resolve<IClock>(), child.Resolve<IExported>().Clock);
            Assert.NotSame(container.Resolve<IClock>(), child.Resolve<IClock>());
            Assert.Same(child.Resolve<IExported>(), child.Resolve<IComponentContext>().Resolve<IExported>());
            // Exports found by the child stay invisible to the root.
            Assert.False(container.TryResolve<IExported>(out _));
        }
    }
}
