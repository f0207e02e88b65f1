using System;

namespace Mobile.ViewModels.Services.DeviceOrientation
{
    public interface IDeviceOrientationProvider
    {
        /// <summary>
        /// Null until the platform has read the display rotation.
        /// </summary>
        DeviceOrientation? Orientation { get; }

        event Action<DeviceOrientation> OrientationChanged;
    }
}
