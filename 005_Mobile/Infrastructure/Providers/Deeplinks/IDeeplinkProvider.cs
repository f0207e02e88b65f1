using System.Collections.Generic;

namespace Mobile.Infrastructure.Providers.Deeplinks
{
    /// <summary>
    /// Takes the links the app is opened with: the launcher's intent (a link under "deeplink", else its extras), the web
    /// view's deep links, Branch sessions and Firebase dynamic links.
    /// </summary>
    public interface IDeeplinkProvider
    {
        void Handle(IDictionary<string, string> parameters);
    }
}
