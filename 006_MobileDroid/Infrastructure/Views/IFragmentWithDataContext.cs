/*
 * Exposes the data context object a fragment is bound to.
 */
namespace Mobile.Droid.Infrastructure.Views
{
    public interface IFragmentWithDataContext
    {
        object DataContext { get; }
    }
}
