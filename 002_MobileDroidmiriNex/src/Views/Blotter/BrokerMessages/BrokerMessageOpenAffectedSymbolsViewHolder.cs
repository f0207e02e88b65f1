/*
 * Binds a broker message row that offers the symbols a message affects, without a picture, to an
 * IBrokerNewsAffectedSymbolsItemViewModel. The row and a separate button are bound to different
 * commands. Localize gives the button its caption from the shared string table.
 */
namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    using Android.Views;
    using Mobile.Droid.miriNex.Extensions;
    using global::MvvmCross.Binding.BindingContext;
    using global::MvvmCross.Binding.Droid.BindingContext;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
    using Android.Widget;

    public class BrokerMessageOpenAffectedSymbolsViewHolder : BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>
    {
        private TextView TitleTextView => FindViewById<TextView>(2131231070);

        private TextView TimeTextView => FindViewById<TextView>(2131231069);

        private TextView SummaryTextView => FindViewById<TextView>(2131231068);

        private Button ViewAffectedSymbolsButton => FindViewById<Button>(2131231071);

        public BrokerMessageOpenAffectedSymbolsViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>, IBrokerNewsAffectedSymbolsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // There are two click bindings: ItemView runs ShowDetailsCommand and the inner button
            // runs ShowAffectedSymbolsCommand. Each control is bound only to its own command.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand);
        }

        protected override void Localize(View view)
        {
            // The base Localize runs first, so the caption set below comes after whatever the base
            // class applies.
            base.Localize(view);

            // The caption is assigned from MobileStrings on each Localize call rather than through
            // the binding set.
            ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
        }
    }
}
