/*
 * Covers a strategy provider list item with a grey, clickable overlay while the bound item's
 * IsDeleted is true. The overlay shows a localized message and a remove button bound to the item's
 * favorite toggle command. The button stays hidden unless ShowRemoveButton is called. That call
 * can come before or after the layout is inflated, because the request is stored in a flag and
 * applied again in OnLayoutReady.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
	[Android.Runtime.Register("ctrader.StrategyProviderListItemDeletedOverlay")]
	public class StrategyProviderListItemDeletedOverlay : BindableConstraintView<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel>
	{
		public StrategyProviderListItemDeletedOverlay(Context context) : base(context, null)
		{
		}

		public StrategyProviderListItemDeletedOverlay(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.StrategyProviderListItemOverlayForDeletedFavorite;

		/// <summary>
		/// Defaults to false, so the button is hidden unless ShowRemoveButton has been called.
		/// </summary>
		private bool _shouldShowRemoveButton;

		public void ShowRemoveButton()
		{
			_shouldShowRemoveButton = true;

			// The button can be null before the layout is inflated; in that case OnLayoutReady
			// applies the flag later.
			if (RemoveFromFavoritesButton != null)
				RemoveFromFavoritesButton.Visibility = _shouldShowRemoveButton.ToViewState();
		}

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();

			RemoveFromFavoritesButton.Visibility = _shouldShowRemoveButton.ToViewState();

			SetBackgroundColor(Resource.Color.gray_4.ColorFromResourceId());
			// A clickable view consumes touches, so taps on the overlay do not reach the item
			// beneath it.
			Clickable = true;
		}

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Both the button's click and its enabled state follow the same command.
			bindingSet.BindVisibility(this, vm => vm.MainDetailsViewModel.IsDeleted)
				.BindClickAndEnability(RemoveFromFavoritesButton, vm => vm.ToggleIsFavoriteStatusCommand);
		}

		protected override void Localize()
		{
			base.Localize();

			DeletedOverlayText.Text = MobileStrings.TheStrategyWasRemovedByProvider;
			RemoveFromFavoritesButton.Text = MobileStrings.RemoveFromList;
		}

		/// <summary>
		/// Each access looks the view up by id again; it returns null until the layout exists.
		/// </summary>
		private TextView DeletedOverlayText => FindViewById<TextView>(Resource.Id.StrategyProviderListItemDeletedOverlayText);

		private Button RemoveFromFavoritesButton => FindViewById<Button>(Resource.Id.StrategyProviderListItemRemoveFromFavoriteButton);
	}
}
