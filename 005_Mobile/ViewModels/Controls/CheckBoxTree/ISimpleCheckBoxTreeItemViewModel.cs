namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>
    /// An entry with a title only.
    /// </summary>
    public interface ISimpleCheckBoxTreeItemViewModel : ICheckBoxTreeItemViewModel
    {

    }
}
