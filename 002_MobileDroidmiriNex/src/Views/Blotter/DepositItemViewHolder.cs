/*
 * Displays a deposit entry in the blotter, built on RecyclerViewHolderWithViewStub with its detail
 * views bound from an IDepositItemViewModel. CreateBindings lets the base set up its bindings
 * first. It then binds balance, transaction id, note, description, time, title and account text,
 * and styles the wallet image, account background and icon tint from EnvironmentType. Localize
 * sets the fixed captions for transaction id, balance and note after the base localization runs.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Views.Blotter.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class DepositItemViewHolder : RecyclerViewHolderWithViewStub<IDepositItemViewModel>
    {
        public DepositItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override int ViewStubResourceId { get; } = 2131231185;

        protected override void OnUpdatePreview(IDepositItemViewModel viewModel) { }

        /// <summary>
        /// Like every view property below, this repeats the id lookup each time it is read rather
        /// than caching the view.
        /// </summary>
        private TextView BalanceValueTextView => FindViewById<TextView>(Resource.Id.balanceValueTextView);

        private TextView TransactionIdTextView => FindViewById<TextView>(Resource.Id.transactionIdTextView);

        private TextView TransactionIdValueTextView => FindViewById<TextView>(Resource.Id.transactionIdValueTextView);

        private TextView BalanceTitleTextView => FindViewById<TextView>(Resource.Id.balanceTitleTextView);

        private TextView NoteTextView => FindViewById<TextView>(Resource.Id.noteTextView);

        private TextView NoteValueTextView => FindViewById<TextView>(Resource.Id.noteValueTextView);

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.descriptionTextView);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private TextView AccountTextView => FindViewById<TextView>(Resource.Id.accountTextView);

        private ImageView WalletImageView => FindViewById<ImageView>(Resource.Id.walletImageView);

        private ImageView IconView => FindViewById<ImageView>(Resource.Id.iconView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IDepositItemViewModel>, IDepositItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // TransactionId goes through LongToStringConverter before reaching the text view. Note
            // goes through NullOrEmptyStringToDashStringConverter, so a missing or empty note is
            // shown by that converter rather than as a blank field.
            bindingSet
                .BindText(BalanceValueTextView, vm => vm.Balance)
                .BindText(TransactionIdValueTextView, vm => vm.TransactionId, LongToStringConverter.Instance)
                .BindText(NoteValueTextView, vm => vm.Note, NullOrEmptyStringToDashStringConverter.Instance)
                .BindText(DescriptionTextView, vm => vm.Description);

            // EnvironmentType drives three visuals at once, each through its own converter: the
            // wallet image resource, AccountTextView's background resource and IconView's tint
            // colour. One environment value therefore keeps the image, badge and icon of the card
            // consistent with each other.
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value).BindText(TitleTextView, vm => vm.Title)
              .BindText(AccountTextView, vm => vm.Account)
              .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType,
                  EnvironmentTypeToBlotterDepositImageIdConverter.Instance)
              .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType,
                  EnvironmentTypeToAccountBackgroundIdConverter.Instance)
              .BindImageTintFromColor(IconView, vm => vm.EnvironmentType,
                  EnvironmentTypeToIconColorConverter.Instance);
        }

        /// <summary>
        /// This override takes no view argument, unlike the Localize overrides of the other blotter
        /// holders, matching the stub-based base class. The base call runs before the three
        /// captions are set.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            TransactionIdTextView.Text = MobileStrings.TransactionID;
            BalanceTitleTextView.Text = MobileStrings.CurrentBalance;
            NoteTextView.Text = MobileStrings.Note;
        }

    }
}
