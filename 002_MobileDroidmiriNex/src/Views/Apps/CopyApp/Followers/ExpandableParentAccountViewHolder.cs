/*
 * Shows an account group header that can be expanded in the followers tree. It displays the
 * account's title, details and an icon that depends on whether the account is live. A checkbox
 * shows the expanded state, and tapping anywhere on the item toggles it through the view model's
 * command.
 */
using System.Linq.Expressions;

using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using static Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class ExpandableParentAccountViewHolder : BaseRecyclerViewHolder<ExpandableParentAccountViewModel>
    {
        public ExpandableParentAccountViewHolder(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private Android.Widget.TextView AccountLoginTextView
            => FindViewById<Android.Widget.TextView>(accountLoginTextView);

        private AndroidX.AppCompat.Widget.AppCompatImageView AccountIconImageView
            => FindViewById<AndroidX.AppCompat.Widget.AppCompatImageView>(accountIconImageView);

        private Android.Widget.TextView AccountDetailsTextView
            => FindViewById<Android.Widget.TextView>(accountDetailsTextView);

        private Android.Widget.CheckBox GroupExpandedCheckBox
            => FindViewById<Android.Widget.CheckBox>(groupExpandedCheckBox);

        protected override void CreateBindings(Android.Views.View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ExpandableParentAccountViewModel>, ExpandableParentAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The checkbox is OneWay, so it only mirrors IsExpanded and never writes back to it.
            // Expansion changes only through ToggleIsExpandedCommand on the item view, which keeps
            // the view model as the single source of the state.
            bindingSet.BindChecked(GroupExpandedCheckBox, vm => vm.IsExpanded, bindMode: global::MvvmCross.Binding.MvxBindingMode.OneWay)
                .BindClick(ItemView, model => model.ToggleIsExpandedCommand)
                .BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title)
                .BindDrawableId(AccountIconImageView, vm => vm.AccountViewModel.IsLive, isLive => isLive ? Resource.Drawable.cbot_icon : Resource.Drawable.account)
                .BindText(AccountDetailsTextView, vm => vm.AccountViewModel.Details);
        }
    }
}
