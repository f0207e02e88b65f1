using System;
using Common.Domain.Application.Ready;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart's connection banner (the status panel): problems while the server session is not ready,
    /// unless the user turned the status panel off.
    /// </summary>
    public sealed class ChartConnectionStatusViewModel : ViewModelBase, IValueViewModel<ConnectionStatusType>, IDisposable
    {
        private readonly IReadyStatusProviderExtended _session;
        private readonly bool _isShown;

        public ChartConnectionStatusViewModel(IReadyStatusProviderExtended session, bool isShown)
        {
            _session = session;
            _isShown = isShown;
            _session.Ready += OnChanged;
            _session.NotReady += OnChanged;
        }

        public ConnectionStatusType Value => _session.IsReady || !_isShown ? ConnectionStatusType.ConnectedOk : ConnectionStatusType.ConnectionProblems;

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
