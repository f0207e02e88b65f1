/*
 * Shows the error list for the restart-copying screen. It reuses the start-copying errors view
 * model and the start-copying warning row. The view finds a DecoratedRecyclerView in its layout,
 * gives it a factory that builds a StartCopyingWarningsRecyclerViewHolder for each row, and binds
 * the list's ItemsSource to ErrorViewModels.
 */
using Android.Content;
using Android.Util;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RestartCopying
{
    [global::Android.Runtime.Register("ctrader.RestartCopyingErrorsView")]
    public class RestartCopyingErrorsView : BindableView<RestartCopyingErrorsView, IStartCopyingErrorsViewModel>
    {
        public RestartCopyingErrorsView(Context context)
            : base(context, (IAttributeSet)null)
        {
        }

        public RestartCopyingErrorsView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => 2131427524;

        /// <summary>
        /// This is looked up anew on each access, and both uses in CreateBindings go through this
        /// lookup.
        /// </summary>
        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(2131233362);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RestartCopyingErrorsView, IStartCopyingErrorsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The row factory is set before ItemsSource is bound, so the recycler view already has
            // a way to build rows when the items arrive.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new StartCopyingWarningsRecyclerViewHolder(itemView, context));
            bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.ErrorViewModels);
        }
    }
}
