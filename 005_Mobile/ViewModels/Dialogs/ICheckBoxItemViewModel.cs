namespace Mobile.ViewModels.Dialogs
{
    /// <summary>
    /// One option of a dialog with check boxes.
    /// </summary>
    public interface ICheckBoxItemViewModel
    {
        string Title { get; }

        bool IsChecked { get; set; }
    }
}
