using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>
    /// An entry of a check box tree.
    /// </summary>
    public interface ICheckBoxTreeItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        bool IsChecked { get; set; }

        IMobileCommand ToggleIsCheckedCommand { get; }
    }
}
