namespace Mobile.Droid.miriNex.Services;

using Android.Graphics;
using Common.Domain.Broker;

/// <summary>
/// A broker logo that is an image.
/// </summary>
public sealed class DroidBitmapBrokerLogo : IBrokerLogo
{
    public DroidBitmapBrokerLogo(Bitmap bitmap)
    {
        Bitmap = bitmap;
    }

    public Bitmap Bitmap { get; }
}
