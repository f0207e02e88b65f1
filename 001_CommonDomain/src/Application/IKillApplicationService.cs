/*
 * Terminates the application on request and returns nothing.
 */
namespace Common.Domain.Application
{
    public interface IKillApplicationService
    {
        void KillApplication();
    }
}
