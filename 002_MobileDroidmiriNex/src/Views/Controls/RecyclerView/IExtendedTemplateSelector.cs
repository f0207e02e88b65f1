/*
 * Extends the template selector with a factory per view type that builds recycler view holders,
 * plus a clickable flag for each type.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System;
using Android.Views;
using global::MvvmCross.Binding.Droid.BindingContext;

public interface IExtendedTemplateSelector : IMvxTemplateSelector
{
    Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType);
    bool IsClickable(int viewType);
}
