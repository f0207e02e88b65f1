/*
 * Shows an account-created entry in the blotter list. Text fields and two images are bound from an
 * IAccountCreatedItemViewModel, and the images are chosen by its IsLive flag. CreateBindings and
 * Localize each run the base version first, then add this card's own work. The value fields follow
 * the view model, while the caption fields next to them get fixed localized text once.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.AccountCreated;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class AccountCreatedItemViewHolder : BaseRecyclerViewHolder<IAccountCreatedItemViewModel>
    {
        public AccountCreatedItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAccountCreatedItemViewModel>, IAccountCreatedItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The time text binds through the nested path TimeViewModel.Value, so it follows that
            // inner value rather than a string on the item itself.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(DepositCurrencyValueTextView, vm => vm.DepositCurrency)
                .BindText(LeverageValueTextView, vm => vm.Leverage)
                .BindText(AccountTypeValueTextView, vm => vm.AccountTypeString);

            // IsLive picks the icon: true gives blotter_live and false gives blotter_demo. The
            // next line uses the same flag for the account-created picture, so both images always
            // agree on live versus demo.
            bindingSet.BindDrawableId(IconImageView, model => model.IsLive, isLive => isLive ? Resource.Mipmap.blotter_live : Resource.Mipmap.blotter_demo);
            bindingSet.BindDrawableId(AccountCreatedImageView, model => model.IsLive, isLive => isLive ? Resource.Mipmap.blotter_account_created : Resource.Mipmap.blotter_account_created_demo);
            
        }

        /// <summary>
        /// Only the caption labels are set here, as static localized strings. Their matching value
        /// fields are filled by the bindings above.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            DepositCurrencyTitleTextView.Text = MobileStrings.Currency;
            LeverageTitleTextView.Text = MobileStrings.Leverage;
            AccountTypeTitleTextView.Text = MobileStrings.Type;
        }

        /// <summary>
        /// Each view property looks its view up by id again on every read instead of storing it, so
        /// every id used here must exist in the item's layout.
        /// </summary>
        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.account_icon_iv);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_tv);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.time_tv);

        private ImageView AccountCreatedImageView => FindViewById<ImageView>(Resource.Id.account_created_imageView);

        private TextView DepositCurrencyTitleTextView => FindViewById<TextView>(Resource.Id.depositCurrencyTitleTextView);
        
        private TextView DepositCurrencyValueTextView => FindViewById<TextView>(Resource.Id.depositCurrencyValueTextView);
       
        private TextView LeverageTitleTextView => FindViewById<TextView>(Resource.Id.leverageTitleTextView);
       
        private TextView LeverageValueTextView => FindViewById<TextView>(Resource.Id.leverageValueTextView);

        private TextView AccountTypeTitleTextView => FindViewById<TextView>(Resource.Id.accountTypeTitleTextView);
       
        private TextView AccountTypeValueTextView => FindViewById<TextView>(Resource.Id.accountTypeValueTextView);
    }
}
