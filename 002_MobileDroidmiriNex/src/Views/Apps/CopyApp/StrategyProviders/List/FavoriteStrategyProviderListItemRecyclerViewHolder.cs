/*
 * Provides card and list view holders for favorite strategy providers, each extending the regular
 * holder for that layout. Both run the same step when attached to the window: they find the
 * deleted overlay by id and tell it to show its remove button.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FavoriteStrategyProviderCardItemRecyclerViewHolder : StrategyProviderCardItemRecyclerViewHolder
    {
        public FavoriteStrategyProviderCardItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.deletedOverlay);

        /// <summary>
        /// Runs after the base attach logic on every attach, so a recycled holder shows the remove
        /// button again each time it returns to the screen.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            DeletedOverlay.ShowRemoveButton();
        }
    }

    public class FavoriteStrategyProviderListItemRecyclerViewHolder : StrategyProviderListItemRecyclerViewHolder
    {
        public FavoriteStrategyProviderListItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.deletedOverlay);

        /// <summary>
        /// Same attach step as the card holder, applied to the list-style layout.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            DeletedOverlay.ShowRemoveButton();
        }
    }
}
