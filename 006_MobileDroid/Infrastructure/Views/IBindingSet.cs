namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A set of bindings being described; <see cref="Apply"/> makes them live.
    /// </summary>
    public interface IBindingSet
    {
        void Apply();
    }
}
