/*
 * Shows one follower row: a status icon, the strategy provider name, equity, a signed and coloured
 * ROI, and an action menu. When the strategy provider has stopped or been deleted, all four data
 * views fade together. A tap on the row opens details. When the row attaches to a window, the
 * action menu button's touch area is widened.
 */
using System;
using System.Linq.Expressions;

using Android.Views;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Menu;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Converters;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using static Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowerRecyclerViewHolder : BaseRecyclerViewHolder<IFollowerViewModel>
    {
        /// <summary>
        /// Extra tap area passed to IncreaseTapableAreaForOnlyOneViewInParent each time the row
        /// attaches.
        /// </summary>
        private const int ActionMenuButtonExtraTapAreaInDiu = 15;

        public FollowerRecyclerViewHolder(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private Android.Widget.ImageView FollowerStatusImage
            => FindViewById<Android.Widget.ImageView>(followerStatus);

        private Android.Widget.TextView StrategyNameTextView
            => FindViewById<Android.Widget.TextView>(strategyName);

        private Android.Widget.TextView EquityTextView
            => FindViewById<Android.Widget.TextView>(followerEquity);

        private Android.Widget.TextView RoiTextView
            => FindViewById<Android.Widget.TextView>(followerRoi);

        private ActionMenuButton ActionMenuButton
            => FindViewById<ActionMenuButton>(copyingTabFollowerActionMenuButton);

        protected override void CreateBindings(Android.Views.View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IFollowerViewModel>, IFollowerViewModel> bindingSet)
        {
            bindingSet
                .BindImageResourceFromId(FollowerStatusImage, vm => vm.CopyingStatus, CopyingStatusToImageIdConverter.Instance)
                .BindText(StrategyNameTextView, vm => vm.StrategyProviderName)
                .BindText(EquityTextView, vm => vm.EquityText)
#pragma warning disable CS0618 // Type or member is obsolete
                .BindText(RoiTextView, vm => vm.ReturnOnInvestmentViewModel.Value, StringFormatConverter.Instance, "{0:+0.00;-0.00;0.00}%")
                .BindTextColorResourceId(RoiTextView, vm => vm.ReturnOnInvestmentViewModel.Value, EquityToColorConverter.Instance)
#pragma warning restore CS0618 // Type or member is obsolete
                .BindProperty(StrategyNameTextView, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance)
                .BindProperty(EquityTextView, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance)
                .BindProperty(RoiTextView, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance)
                .BindProperty(FollowerStatusImage, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance);

            // The action menu gets its items from ActionMenuItems. The click on the whole item
            // view shows details.
            bindingSet.BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.ActionMenuItems)
                .BindClick(ItemView, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // This runs after base.OnAttachedToWindow, on every attach, so a recycled row that is
            // attached again gets the enlarged area again.
            ActionMenuButton.IncreaseTapableAreaForOnlyOneViewInParent(ActionMenuButtonExtraTapAreaInDiu);
        }
    }
}
