namespace Mobile.ViewModels.Services.Vibration
{
    /// <summary>
    /// Short haptic feedback.
    /// </summary>
    public interface IVibrationService
    {
    }
}
