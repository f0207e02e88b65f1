/*
 * Lets a view holder clear its bindings and restore them later.
 */
namespace Mobile.Droid.miriNex.Views;

public interface IBindableViewHolder
{
    void ClearBindings();
    void RestoreBindings();
}
