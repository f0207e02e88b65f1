/*
 * Declares DroidVibrationService as an IVibrationService; its body declares no members.
 */
using Mobile.ViewModels.Services.Vibration;

namespace Mobile.Droid.miriNex.Services.Vibration
{
    public class DroidVibrationService : IVibrationService
    {
    }
}
