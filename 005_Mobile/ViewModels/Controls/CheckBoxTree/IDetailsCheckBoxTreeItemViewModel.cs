namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>
    /// An entry with a description.
    /// </summary>
    public interface IDetailsCheckBoxTreeItemViewModel : ICheckBoxTreeItemViewModel
    {
        string Description { get; }
    }
}
