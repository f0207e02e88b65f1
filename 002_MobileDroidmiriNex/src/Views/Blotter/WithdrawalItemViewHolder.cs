/*
 * Fills one recycler list item for a withdrawal from an IWithdrawalItemViewModel. As in the other
 * holders, each view property looks its view up by id every time it is read. Bindings made in
 * CreateBindings supply every value shown. Localize sets the three fixed captions, and the preview
 * override writes nothing.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.Withdrawal;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// Keeps all members through the Xamarin linker, so the members used only inside the binding
    /// lambdas survive.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class WithdrawalItemViewHolder : RecyclerViewHolderWithViewStub<IWithdrawalItemViewModel>
    {
        private TextView BalanceValueTextView => FindViewById<TextView>(2131231350);
        private TextView TransactionIdTextView => FindViewById<TextView>(2131231354);
        private TextView TransactionIdValueTextView => FindViewById<TextView>(2131231355);
        private TextView BalanceTitleTextView => FindViewById<TextView>(2131231349);
        private TextView NoteTextView => FindViewById<TextView>(2131231352);
        private TextView NoteValueTextView => FindViewById<TextView>(2131231353);
        private TextView DescriptionTextView => FindViewById<TextView>(2131231351);
        private TextView TimeTextView => FindViewById<TextView>(2131231346);
        private TextView TitleTextView => FindViewById<TextView>(2131231347);
        private TextView AccountTextView => FindViewById<TextView>(2131231344);
        private ImageView WalletImageView => FindViewById<ImageView>(2131231356);
        private ImageView IconView => FindViewById<ImageView>(2131231345);

        protected override int ViewStubResourceId { get; } = 2131231348;

        public WithdrawalItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void OnUpdatePreview(IWithdrawalItemViewModel viewModel)
        {
        }

        /// <summary>
        /// Runs after the base bindings and binds each value view to one view-model property.
        /// TransactionId goes through LongToStringConverter and Note through
        /// NullOrEmptyStringToDashStringConverter; the other text values are bound without a
        /// converter. EnvironmentType styles three views: the wallet image, the account label
        /// background and the icon. Unlike the market-order holder, this icon gets a tint colour
        /// rather than a background resource.
        /// </summary>
        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IWithdrawalItemViewModel>,
                IWithdrawalItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(BalanceValueTextView, vm => vm.Balance)
                .BindText(TransactionIdValueTextView, vm => vm.TransactionId, LongToStringConverter.Instance)
                .BindText(NoteValueTextView, vm => vm.Note, NullOrEmptyStringToDashStringConverter.Instance)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(AccountTextView, vm => vm.Account)
                .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType,
                    EnvironmentTypeToBlotterWithdrawalImageIdConverter.Instance)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType,
                    EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageTintFromColor(IconView, vm => vm.EnvironmentType,
                    EnvironmentTypeToIconColorConverter.Instance);
        }

        /// <summary>
        /// Base localization first. Only the Transaction ID, Current Balance and Note captions are
        /// set here. Description, Title, Time and Account come only from the bindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            TransactionIdTextView.Text = LocalizedStrings.MobileStrings.TransactionID;
            BalanceTitleTextView.Text = LocalizedStrings.MobileStrings.CurrentBalance;
            NoteTextView.Text = LocalizedStrings.MobileStrings.Note;
        }
    }
}
