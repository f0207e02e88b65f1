/*
 * Extends the local template selector for combo boxes. For each view type it supplies a factory
 * that builds list item views from an inflater holder, a data context, a parent and an int. It
 * also says whether that view type is clickable and builds the view for the selected item.
 */
namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes;

using System;
using Android.Views;
using global::MvvmCross.Binding.Droid.Views;
using RecyclerView;

public interface IExtendedTemplateSelectorForComboBox : Mobile.Droid.miriNex.Views.Controls.RecyclerView.IMvxTemplateSelector
{
    Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType);
    BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent);
    bool IsClickable(int viewType);
}
