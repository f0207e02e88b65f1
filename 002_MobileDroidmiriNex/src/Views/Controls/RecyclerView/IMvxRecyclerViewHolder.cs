/*
 * A recycler view holder that owns a binding context and has a settable data context, an
 * ItemSelected event and hooks for attach, detach and recycling.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System;
using global::MvvmCross.Binding.BindingContext;

public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
{
    object DataContext { get; set; }
    event Action<int> ItemSelected;
    void OnAttachedToWindow();
    void OnDetachedFromWindow();
    void OnViewRecycled();
}
