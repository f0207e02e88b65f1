/*
 * Declares DroidHttpClientFactory as an IHttpClientFactory; its body declares no members.
 */
using Mobile.Infrastructure.Network;

namespace Mobile.Droid.miriNex.Services.Network
{
    public class DroidHttpClientFactory : IHttpClientFactory
    {
    }
}
