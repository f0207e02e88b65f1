// Stand-in for Xamarin.Essentials' NetworkAccess.
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }
}
