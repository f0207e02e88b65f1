/*
 * Supplies the channel identifier as a fixed string literal, the same value on every call.
 */
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidChannelProvider: IChannelProvider
    {
        public string GetChannel()
        {
            return "cTrader 2 Android";
        }
    }
}
