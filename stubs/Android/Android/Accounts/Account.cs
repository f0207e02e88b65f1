// Stand-in for android.accounts.Account.
namespace Android.Accounts
{
    public class Account : Java.Lang.Object
    {
        public Account(string name, string type)
        {
            // Empty names or types are accepted here, while Android throws
            // IllegalArgumentException.
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public string Type { get; }
    }
}
