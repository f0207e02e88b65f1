/*
 * Shows a card with a position's label, comment and channel, each under a fixed localized title.
 * Localize sets the title texts once from MobileStrings. CreateBindings makes the value texts and
 * the visibility of the channel rows follow the view model. Every view accessor looks its view up
 * by id in the layout named by LayoutId, so the accessors only return views once that layout has
 * been inflated.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using MvvmCross.Binding.BindingContext;
using mirinex = Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// The Java class name is built from the namespace alias and the class name, giving
    /// "mirinex.PositionDetailsAdditionalInfoCardView". Layouts that inflate this view by tag must
    /// use that exact name, so renaming the alias or the class means updating them too.
    /// </summary>
    [Register(nameof(mirinex) + "." + nameof(PositionDetailsAdditionalInfoCardView))]
    public class PositionDetailsAdditionalInfoCardView : BindableView<PositionDetailsAdditionalInfoCardView, IPositionDetailsAdditionalInfoCardViewModel>
    {
        /// <summary>
        /// The attribute set defaults to null so the card can also be built from code; when the
        /// card is inflated from XML, the layout's attributes are passed on to the base view.
        /// </summary>
        public PositionDetailsAdditionalInfoCardView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.position_details_additional_info_card_view;

        private TextView CardHeaderView => FindViewById<TextView>(Resource.Id.cardHeader);

        private TextView LabelTitle => FindViewById<TextView>(Resource.Id.LabelTitle);

        private TextView LabelValue => FindViewById<TextView>(Resource.Id.LabelValue);

        private TextView CommentTitle => FindViewById<TextView>(Resource.Id.CommentTitle);

        private TextView CommentValue => FindViewById<TextView>(Resource.Id.CommentValue);

        private TextView ChannelTitle => FindViewById<TextView>(Resource.Id.ChannelTitle);

        private TextView ChannelValue => FindViewById<TextView>(Resource.Id.ChannelValue);

        /// <summary>
        /// This is a ConstraintLayout Group, so one visibility change hides or shows every view the
        /// group references in the layout, instead of toggling each view separately.
        /// </summary>
        private Group ChannelGroup => FindViewById<Group>(Resource.Id.channelGroup);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PositionDetailsAdditionalInfoCardView, IPositionDetailsAdditionalInfoCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(LabelValue, vm => vm.Label);
            bindingSet.BindText(CommentValue, vm => vm.Comment);
            bindingSet.BindText(ChannelValue, vm => vm.Channel);
            // The channel rows appear or collapse as IsChannelVisible changes; the label and
            // comment rows have no such switch and always stay visible.
            bindingSet.BindVisibility(ChannelGroup, vm => vm.IsChannelVisible);
        }

        protected override void Localize()
        {
            base.Localize();

            CardHeaderView.Text = MobileStrings.AdditionalInfo;
            LabelTitle.Text = MobileStrings.Label;
            CommentTitle.Text = MobileStrings.Comment;
            ChannelTitle.Text = MobileStrings.Channel;
        }
    }
}
