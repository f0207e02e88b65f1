namespace Mobile.ViewModels.Controls.ListOption
{
    /// <summary>
    /// One entry of a drop-down list: its text and whether it is shown greyed out.
    /// </summary>
    public interface IListOptionViewModel
    {
        string Title { get; }

        bool IsDisabled { get; }
    }
}
