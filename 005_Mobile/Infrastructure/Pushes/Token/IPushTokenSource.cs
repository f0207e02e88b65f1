using System.Threading.Tasks;

namespace Mobile.Infrastructure.Pushes.Token
{
    /// <summary>
    /// The device's token for push messages; null when the device cannot receive them.
    /// </summary>
    public interface IPushTokenSource
    {
        Task<string> GetTokenAsync();
    }
}
