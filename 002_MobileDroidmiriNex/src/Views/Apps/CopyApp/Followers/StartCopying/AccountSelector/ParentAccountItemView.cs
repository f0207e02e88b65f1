/*
 * Renders a parent account entry, both as a list row and as the combo box's selected item. It
 * binds a login text to Title and a details text to Details. It also switches the icon drawable
 * according to IsLive.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    public class ParentAccountItemView : BaseListItemView<ParentAccountItemView, IParentAccountSelectorItemViewModel>
    {
        public ParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        private TextView AccountLoginTextView => Content.FindViewById<TextView>(2131232819);

        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(2131232818);

        private TextView ParentAccountDetailsTextView => Content.FindViewById<TextView>(2131232821);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The three bindings are chained on the same set. When IsLive is true the first
            // drawable id is used, and when false the second, so the icon follows the bound value.
            bindingSet.BindText(AccountLoginTextView, vm => vm.Title).BindDrawableId(AccountIconImageView, vm => vm.IsLive, isLive => isLive ? 2131165870 : 2131165545).BindText(ParentAccountDetailsTextView, vm => vm.Details);
        }
    }
}
