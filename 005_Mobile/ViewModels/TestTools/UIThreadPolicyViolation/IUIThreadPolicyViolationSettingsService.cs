using System;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    /// <summary>
    /// Test tool switch: report slow work (disk, network) done on the UI thread.
    /// </summary>
    public interface IUIThreadPolicyViolationSettingsService
    {
        bool IsEnabled { get; set; }

        event Action Changed;
    }
}
