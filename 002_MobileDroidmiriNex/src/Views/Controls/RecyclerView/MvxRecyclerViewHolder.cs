/*
 * Row holder for a RecyclerView list that carries its own MvvmCross binding context, and whose
 * DataContext reads and writes that context's DataContext, so assigning an item rebinds the row's
 * views. Turning IsClickable on hooks the item view's Click, which raises ItemSelected with the
 * row's adapter position. Recycling clears the DataContext, and disposing unhooks the click before
 * clearing all bindings.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using global::MvvmCross.Binding.BindingContext;
using global::MvvmCross.Binding.Droid.BindingContext;

/// <summary>
/// A list row with its own binding context; the adapter sets the row's item as DataContext.
/// </summary>
public class MvxRecyclerViewHolder : RecyclerView.ViewHolder, IMvxRecyclerViewHolder
{
    private bool _isClickable;

    public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
        : base(itemView)
    {
        BindingContext = context;
    }

    public IMvxBindingContext BindingContext { get; set; }

    public object DataContext
    {
        get => BindingContext.DataContext;
        set => BindingContext.DataContext = value;
    }

    public event Action<int> ItemSelected;

    /// <summary>
    /// A clickable row reports its adapter position through ItemSelected when tapped.
    /// </summary>
    public bool IsClickable
    {
        get => _isClickable;
        set
        {
            // The early return keeps the Click handler subscribed at most once; without it,
            // setting true twice would subscribe twice and raise ItemSelected twice per tap.
            if (_isClickable == value)
            {
                return;
            }

            _isClickable = value;
            ItemView.Clickable = value;
            if (value)
            {
                ItemView.Click += OnItemViewClick;
            }
            else
            {
                ItemView.Click -= OnItemViewClick;
            }
        }
    }

    public virtual void OnAttachedToWindow()
    {
    }

    public virtual void OnDetachedFromWindow()
    {
    }

    public virtual void OnViewRecycled()
    {
        // Clearing the DataContext detaches the previous item from the row's bindings before the
        // row is reused for another item.
        DataContext = null;
    }

    private void OnItemViewClick(object sender, EventArgs e)
    {
        // AdapterPosition is read at tap time, so it reflects moves made since the row was bound.
        ItemSelected?.Invoke(AdapterPosition);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsClickable = false;
            BindingContext?.ClearAllBindings();
        }

        base.Dispose(disposing);
    }
}
