using System;

namespace Mobile.ViewModels.Troubleshooting
{
    /// <summary>
    /// The hidden gesture on the logo: five taps, each within two seconds of the previous one,
    /// write a troubleshooting report.
    /// </summary>
    public sealed class TroubleshootingClickCounter
    {
        private const int RequiredClicks = 5;
        private static readonly TimeSpan _maxPause = TimeSpan.FromSeconds(2);

        private readonly ITroubleshootingReportService _reportService;
        private int _clicks;
        private DateTime _lastClick;

        public TroubleshootingClickCounter(ITroubleshootingReportService reportService)
        {
            _reportService = reportService;
        }

        public void Click()
        {
            DateTime now = DateTime.UtcNow;
            _clicks = now - _lastClick <= _maxPause ? _clicks + 1 : 1;
            _lastClick = now;
            if (_clicks < RequiredClicks)
            {
                return;
            }

            _clicks = 0;
            _reportService.Report();
        }
    }
}
