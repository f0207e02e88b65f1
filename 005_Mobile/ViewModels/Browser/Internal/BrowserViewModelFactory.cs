/*
 * Builds a new browser view model for the given URL on every call, offered under the
 * IBrowserViewModelFactory contract.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Browser.Internal
{
    [Export(typeof(IBrowserViewModelFactory))]
    public sealed class BrowserViewModelFactory : IBrowserViewModelFactory
    {
        public INavigatableViewModel Create(string url)
        {
            return new BrowserViewModel(url);
        }
    }
}
