using System;
using Common.Domain.Application.Ready;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart's connection banner: problems while the server session is not ready.
    /// </summary>
    public sealed class ChartConnectionStatusViewModel : ViewModelBase, IValueViewModel<ConnectionStatusType>, IDisposable
    {
        private readonly IReadyStatusProviderExtended _session;

        public ChartConnectionStatusViewModel(IReadyStatusProviderExtended session)
        {
            _session = session;
            _session.Ready += OnChanged;
            _session.NotReady += OnChanged;
        }

        public ConnectionStatusType Value => _session.IsReady ? ConnectionStatusType.ConnectedOk : ConnectionStatusType.ConnectionProblems;

        public void Dispose()
        {
            _session.Ready -= OnChanged;
            _session.NotReady -= OnChanged;
        }

        private void OnChanged()
        {
            RaisePropertyChanged(nameof(Value));
        }
    }
}
