namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using Android.Views;
using global::MvvmCross.Binding.BindingContext;
using global::MvvmCross.Binding.Droid.BindingContext;

/// <summary>
/// Typed list row whose bindings are made at construction and can be cleared and restored.
/// </summary>
public abstract class BaseRecyclerViewHolder<T> : Mobile.Droid.miriNex.Views.BaseRecyclerViewHolder, IBindableViewHolder
{
    private bool _bindingsApplied;

    protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
        : base(itemView, context)
    {
        Bind(itemView);
    }

    public void ClearBindings()
    {
        _bindingsApplied = false;
        BindingContext?.ClearAllBindings();
    }

    public void RestoreBindings()
    {
        if (!_bindingsApplied)
        {
            Bind(ItemView);
        }
    }

    private void Bind(View itemView)
    {
        _bindingsApplied = true;
        var set = new MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T>(this);
        CreateBindings(itemView, set);
        set.Apply();
    }

    protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
    {
    }
}
