// Stand-in for Xamarin.Essentials' Permissions: the stand-in device grants every permission.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : BasePermission, new()
        {
            return new TPermission().CheckStatusAsync();
        }

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();
        }

        public class BasePlatformPermission : BasePermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];

            /// <summary>
            /// Fixed Granted; Xamarin.Essentials checks each required Android permission and can
            /// return Denied.
            /// </summary>
            public override Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
        }
    }
}
