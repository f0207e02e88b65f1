/*
 * Android class for ICancelableActionFactory with no members of its own.
 */
namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
    public class DroidCancelableActionFactory : ICancelableActionFactory
    {
    }
}
