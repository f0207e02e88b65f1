/*
 * Shows the start-copying error list as a recycler whose rows come from the view model's
 * ErrorViewModels. It reuses the warnings layout and the warnings view holder, so error rows are
 * built and look like warning rows.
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
/// Register gives the class a fixed Java name, so layout XML can inflate it by that name.
/// </summary>
[Register("ctrader.StartCopyingErrorsView")]
public class StartCopyingErrorsView : BindableView<StartCopyingErrorsView, IStartCopyingErrorsViewModel>
{
    public StartCopyingErrorsView(Context context) : base(context)
    {
    }


    /// <summary>
    /// Android calls this constructor when it inflates the view from XML with attributes.
    /// </summary>
    public StartCopyingErrorsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    /// <summary>
    /// The layout must contain a decoratedRecyclerView id, because the property below looks it up.
    /// </summary>
    protected override int LayoutId => Resource.Layout.StartCopyingWarningsView;

    /// <summary>
    /// Expression-bodied, so every access runs a fresh FindViewById.
    /// </summary>
    private DecoratedRecyclerView DecoratedRecyclerView =>
        FindViewById<DecoratedRecyclerView>(Resource.Id.decoratedRecyclerView);

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<StartCopyingErrorsView, IStartCopyingErrorsViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The row factory is set before the ItemsSource binding is declared, so it is in place
        // when items are supplied.
        DecoratedRecyclerView.SetViewHolderCreator((itemView, context) =>
            new StartCopyingWarningsRecyclerViewHolder(itemView, context));

        bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.ErrorViewModels);
    }
}
