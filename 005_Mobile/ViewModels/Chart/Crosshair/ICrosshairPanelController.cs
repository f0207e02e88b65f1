using System;

namespace Mobile.ViewModels.Chart.Crosshair
{
    public interface ICrosshairPanelController : IDisposable
    {
    }
}
