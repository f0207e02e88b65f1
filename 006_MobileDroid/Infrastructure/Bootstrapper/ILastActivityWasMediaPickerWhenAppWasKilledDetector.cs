namespace Mobile.Droid.Infrastructure.Bootstrapper
{
    /// <summary>
    /// True when the process was restarted into the media picker rather than the main activity.
    /// </summary>
    public interface ILastActivityWasMediaPickerWhenAppWasKilledDetector
    {
        bool Value { get; }
    }
}
