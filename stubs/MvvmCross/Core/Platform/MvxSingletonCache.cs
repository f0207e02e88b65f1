// Stand-in for MvvmCross: services the setup caches for quick access.
namespace MvvmCross.Core.Platform
{
    public static class MvxSingletonCache
    {
        public static IMvxSettings Settings { get; internal set; }
    }
}
