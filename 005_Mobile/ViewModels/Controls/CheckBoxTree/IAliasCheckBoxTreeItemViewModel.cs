using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>
    /// An entry whose symbols are chosen on a screen of their own.
    /// </summary>
    public interface IAliasCheckBoxTreeItemViewModel : ICheckBoxTreeItemViewModel
    {
        IMobileCommand OpenSymbolAliasesCommand { get; }
    }
}
