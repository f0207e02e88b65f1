using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>
    /// A group whose entries are chosen on a screen of their own.
    /// </summary>
    public interface ICheckBoxTreeGroupWithSettingsViewModel : ICheckBoxTreeItemViewModel
    {
        bool SettingsVisible { get; }

        IMobileCommand OpenSettingsCommand { get; }
    }
}
