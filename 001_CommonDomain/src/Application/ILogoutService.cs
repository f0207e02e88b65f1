/*
 * Asynchronous logout, with an IsAllowed flag that callers can check first.
 */
using System.Threading.Tasks;

namespace Common.Domain.Application
{
    public interface ILogoutService
    {
        bool IsAllowed { get; }

        Task LogoutAsync();
    }
}
