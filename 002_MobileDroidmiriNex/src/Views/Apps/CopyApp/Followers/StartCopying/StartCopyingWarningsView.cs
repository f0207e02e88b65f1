/*
 * Shows the start-copying warning list as a recycler bound to the view model's WarningViewModels.
 * Each row is created by StartCopyingWarningsRecyclerViewHolder. The errors view uses the same
 * layout and holder and differs only in its view model and collection.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;

/// <summary>
/// Register gives the class a fixed Java name for layout inflation.
/// </summary>
[Register("ctrader.StartCopyingWarningsView")]
public class StartCopyingWarningsView : BindableView<StartCopyingWarningsView, IStartCopyingWarningsViewModel>
{
    public StartCopyingWarningsView(Context context) : base(context)
    {
    }


    /// <summary>
    /// Android uses this constructor when inflating the view from XML attributes.
    /// </summary>
    public StartCopyingWarningsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.StartCopyingWarningsView;

    /// <summary>
    /// A fresh FindViewById runs on each access, and the id must exist in the layout.
    /// </summary>
    private DecoratedRecyclerView DecoratedRecyclerView =>
        FindViewById<DecoratedRecyclerView>(Resource.Id.decoratedRecyclerView);

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<StartCopyingWarningsView, IStartCopyingWarningsViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The row factory is set before the ItemsSource binding, so it exists when warnings
        // arrive.
        DecoratedRecyclerView.SetViewHolderCreator((itemView, context) =>
            new StartCopyingWarningsRecyclerViewHolder(itemView, context));

        bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.WarningViewModels);
    }
}
