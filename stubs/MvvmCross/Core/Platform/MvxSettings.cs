// Stand-in for MvvmCross: default setup settings.
namespace MvvmCross.Core.Platform
{
    public class MvxSettings : IMvxSettings
    {
        public bool AlwaysRaiseInpcOnUserInterfaceThread { get; set; } = true;
    }
}
