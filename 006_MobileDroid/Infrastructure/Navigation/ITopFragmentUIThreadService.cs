namespace Mobile.Droid.Infrastructure.Navigation
{
    public interface ITopFragmentUIThreadService
    {
        /// <summary>The screen (fragment) on top of the back stack; null before the first one.</summary>
        object TopFragment { get; }
    }
}
