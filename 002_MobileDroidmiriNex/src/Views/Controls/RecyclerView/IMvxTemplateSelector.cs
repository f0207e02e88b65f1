/*
 * Maps an item object to a view type, and a view type to its layout id.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

public interface IMvxTemplateSelector
{
    int GetItemViewType(object forItemObject);
    int GetItemLayoutId(int fromViewType);
}
