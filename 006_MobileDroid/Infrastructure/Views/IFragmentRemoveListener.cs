namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A fragment told just before the screen container removes it.
    /// </summary>
    public interface IFragmentRemoveListener
    {
        void OnFragmentRemove();
    }
}
