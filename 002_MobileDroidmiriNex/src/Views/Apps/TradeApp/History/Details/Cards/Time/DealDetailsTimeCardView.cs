/*
 * Shows the timing section of a deal's details as a card whose content comes from an
 * IDealDetailsTimeCardViewModel. CreateBindings ties each time value and each visibility flag to
 * the view model, while Localize writes the fixed row captions from the localized strings. Child
 * views are found by id inside the layout named by LayoutId and looked up again on every access.
 * They can be reached only once that layout is part of this view.
 */
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Time;
using MvvmCross.Binding;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using AndroidX.ConstraintLayout.Widget;
using Android.Runtime;
using Android.Content;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Time
{
    /// <summary>
    /// The Register attribute gives the class a Java-side name, which is how layout XML can refer
    /// to this custom view.
    /// </summary>
    [Register("ctrader.DealDetailsTimeCardView")]
    public class DealDetailsTimeCardView : BindableView<DealDetailsTimeCardView, IDealDetailsTimeCardViewModel>
    {
        /// <summary>
        /// Android's layout inflater calls the constructor that takes a context and attributes. The
        /// null default also lets code create the card without attributes.
        /// </summary>
        public DealDetailsTimeCardView(Context context, IAttributeSet? attributeSet = null) : base(context, attributeSet) { }

        /// <summary>
        /// Every id used by the lookup properties below must be defined in this layout resource.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_deal_details_time_card;

        #region Overrides

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsTimeCardView, IDealDetailsTimeCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each value row shows the text exactly as the view model supplies it, with no
            // converter, so any formatting of the times happens in the view model.
            bindingSet.BindText(MatchingTimeValueTextView, model => model.MatchingTime);
            bindingSet.BindText(OpeningTimeValueTextView, model => model.OpeningTime);
            bindingSet.BindText(ExecutionTimeValueTextView, model => model.ExecutionTime);
            bindingSet.BindText(ClosingTimeValueTextView, model => model.ClosingTime);

            // The matching and execution rows hide their title and value together through a
            // ConstraintLayout Group, which applies its visibility to every view it references.
            bindingSet.BindVisibility(ExecutionTimeGroup, model => model.IsExecutionTimeVisible);
            bindingSet.BindVisibility(MatchingTimeGroup, model => model.IsMatchingTimeVisible);
            // Closing time has no group, so its title and value are bound separately to the same
            // flag. Both lines must keep the same flag, or a caption could show without its value.
            bindingSet.BindVisibility(ClosingTimeValueTextView, model => model.IsClosingTimeVisible);
            bindingSet.BindVisibility(ClosingTimeTitleTextView, model => model.IsClosingTimeVisible);
        }

        protected override void Localize()
        {
            base.Localize();

            // Captions that do not depend on the deal are set here instead of being bound. Only
            // the value rows and visibility change with the view model.
            CardTitleView.Text = MobileStrings.Time;
            MatchingTimeTitleTextView.Text = MobileStrings.MatchingTime;
            OpeningTimeTitleTextView.Text = MobileStrings.OpeningTime;
            ClosingTimeTitleTextView.Text = MobileStrings.ClosingTime;
            ExecutionTimeTitleTextView.Text = MobileStrings.DealDetails_ExecutionTime_ms;
        }

        #endregion

        #region Views

        /// <summary>
        /// Each property calls FindViewById on every access and keeps no result, so CreateBindings
        /// and Localize each look the views up again.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_CardTitleTextView);
        private TextView MatchingTimeTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_MatchingTimeTitleTextView);
        private TextView MatchingTimeValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_MatchingTimeValueTextView);
        private TextView OpeningTimeTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_OpeningTimeTitleTextView);
        private TextView OpeningTimeValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_OpeningTimeValueTextView);
        private TextView ExecutionTimeTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_ExecutionTimeTitleTextView);
        private TextView ExecutionTimeValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_ExecutionTimeValueTextView);
        private TextView ClosingTimeTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_ClosingTimeTitleTextView);
        private TextView ClosingTimeValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsTimeCardView_ClosingTimeValueTextView);
        private Group ExecutionTimeGroup => FindViewById<Group>(Resource.Id.DealDetailsTimeCardView_ExecutionTimeGroup);
        private Group MatchingTimeGroup => FindViewById<Group>(Resource.Id.DealDetailsTimeCardView_MatchingTimeGroup);

        #endregion
    }
}
