/*
 * Renders a broker entry of the account selector as one line of text, binding a text view in the
 * inflated content to the view model's Title.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    public class BrokerItemView : BaseListItemView<BrokerItemView, IBrokerAccountSelectorItemViewModel>
    {
        public BrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// This is looked up inside Content, the inflated template, on each access.
        /// </summary>
        private TextView BrokerNameWithPlantStatusTextView => Content.FindViewById<TextView>(2131231368);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BrokerItemView, IBrokerAccountSelectorItemViewModel> bindingSet)
        {
            // The base bindings are set up first, and the title binding is added to the same set.
            base.CreateBindings(bindingSet);
            bindingSet.BindText(BrokerNameWithPlantStatusTextView, vm => vm.Title);
        }
    }
}
