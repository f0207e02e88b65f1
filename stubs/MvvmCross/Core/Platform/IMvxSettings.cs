// Stand-in for MvvmCross: setup settings.
namespace MvvmCross.Core.Platform
{
    public interface IMvxSettings
    {
        bool AlwaysRaiseInpcOnUserInterfaceThread { get; set; }
    }
}
