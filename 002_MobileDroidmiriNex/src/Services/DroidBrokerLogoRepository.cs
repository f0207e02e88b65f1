namespace Mobile.Droid.miriNex.Services;

using System;
using Android.App;
using Android.Graphics;
using Common.Domain.Application.Configuration;
using Common.Domain.Broker;

/// <summary>
/// The app's own broker gets the app's logo image; any other broker a coloured first letter of
/// its title, the colour picked from the broker name so it stays the same between runs.
/// </summary>
public class DroidBrokerLogoRepository : IBrokerLogoRepository
{
    private readonly IBuildConfiguration _buildConfiguration;
    private DroidBitmapBrokerLogo _ownLogo;

    public DroidBrokerLogoRepository(IBuildConfiguration buildConfiguration)
    {
        _buildConfiguration = buildConfiguration;
    }

    public IBrokerLogo GetSmallLogo(string brokerName, string brokerTitle)
    {
        if (string.Equals(brokerName, _buildConfiguration.OriginalBrokerName, StringComparison.OrdinalIgnoreCase))
        {
            return _ownLogo ??= new DroidBitmapBrokerLogo(BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.logo_small));
        }

        var colors = (BrokerLogoColor[])Enum.GetValues(typeof(BrokerLogoColor));
        var hash = 0;
        foreach (var character in brokerName ?? string.Empty)
        {
            hash = unchecked(hash * 31 + char.ToUpperInvariant(character));
        }

        return new ColoredLetterBrokerLogo(brokerTitle, colors[(hash & int.MaxValue) % colors.Length]);
    }
}
