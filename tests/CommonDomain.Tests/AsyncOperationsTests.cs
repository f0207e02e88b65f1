/*
 * Checks three async helpers: a singular operation that cancels its previous run when restarted, a
 * busy operation that refuses overlapping starts, and a ready monitor over several providers.
 * TaskCompletionSource objects keep runs open, so the overlap happens at a known point.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class AsyncOperationsTests
    {
        [Fact]
        public async Task ANewStartCancelsTheRunInFlight()
        {
            var firstRun = new TaskCompletionSource<bool>();
            var tokens = new System.Collections.Generic.List<Core.Framework.Extension.Cancellation.IPublicCancellationToken>();
            // Each run records its token. Only the first run waits on firstRun, so it stays in
            // flight while the second starts.
            var operation = new SingularAsyncOperationFactory().Create(async token =>
            {
                tokens.Add(token);
                if (tokens.Count == 1)
                    await firstRun.Task;
            });

            operation.Start();
            operation.Start();
            // The restart must cancel the first token but not the second. The second run finishes
            // at once, so the operation counts as completed while the first task is still pending.
            Assert.True(tokens[0].IsCanceled);
            Assert.False(tokens[1].IsCanceled);
            Assert.True(operation.IsCompleted);
            // Releases the first run so its task ends before the test returns.
            firstRun.SetResult(true);
            await Task.Yield();
        }

        [Fact]
        public async Task BusyOperationRefusesToOverlap()
        {
            var run = new TaskCompletionSource<bool>();
            var operation = new BusyAsyncOperationFactory().Create(() => run.Task);

            var first = operation.TryStartAsync();
            Assert.True(operation.IsBusy);
            // The second start returns false because the first run is still pending on run.
            Assert.False(await operation.TryStartAsync());
            run.SetResult(true);
            Assert.True(await first);
            Assert.False(operation.IsBusy);
        }

        [Fact]
        public void MonitorIsReadyWhenEveryProviderIs()
        {
            var first = Substitute.For<IReadyStatusProvider>();
            var second = Substitute.For<IReadyStatusProvider>();
            first.IsReady.Returns(true);
            var monitor = new ReadyStatusMonitorFactory().Create(first, second);
            Assert.False(monitor.IsReady);

            second.IsReady.Returns(true);
            // The monitor only re-reads its providers when IsReadyChanged fires, so the stub
            // change is followed by raising the event.
            second.IsReadyChanged += Raise.Event<System.Action>();
            Assert.True(monitor.IsReady);
        }
    }
}
