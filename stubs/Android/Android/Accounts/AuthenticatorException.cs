// Stand-in for android.accounts.AuthenticatorException.

namespace Android.Accounts
{
    public class AuthenticatorException : Java.Lang.Exception
    {
    }
}
