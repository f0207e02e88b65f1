namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A screen of the back stack shown as a dialog over the others.
    /// </summary>
    public interface IDialogFragment
    {
    }
}
