// Stand-in for android.Manifest: the permission names the app asks for.
namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string GetAccounts = "android.permission.GET_ACCOUNTS";
        }
    }
}
