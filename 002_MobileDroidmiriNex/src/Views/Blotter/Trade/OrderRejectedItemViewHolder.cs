/*
 * Shows one list row for a rejected order: the row's content sits in a view stub whose resource id
 * this class supplies to its base class. OnUpdatePreview writes only the title and time straight
 * into their views. Localize fills the fixed captions from the shared string table. CreateBindings
 * ties the title, time, account, message, order fields and the details button to view model
 * properties. Each view property looks the view up again on every read, through FindTextViewById
 * or FindViewById.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;
    public class OrderRejectedItemViewHolder : RecyclerViewHolderWithViewStub<IOrderRejectedItemViewModel>
    {
        #region Properties

        /// <summary>
        /// Get-only auto-property, so the id is fixed when the holder is constructed and is handed
        /// to the base class as the stub to use.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231248;

        /// <summary>
        /// Views come in pairs: a caption view, filled in Localize, and a matching "...Value" view,
        /// filled by a binding. Every read of one of these properties runs a new lookup.
        /// </summary>
        private TextView TitleTextView => FindTextViewById(2131231247);

        private TextView TimeTextView => FindTextViewById(2131231246);

        private TextView AccountTextView => FindTextViewById(2131231244);

        private TextView MainMessageTextView => FindTextViewById(2131231250);

        private TextView OrderTypeTextView => FindTextViewById(2131231253);

        private TextView OrderTypeValueTextView => FindTextViewById(2131231254);

        private TextView SymbolTextView => FindTextViewById(2131231262);

        private TextView SymbolValueTextView => FindTextViewById(2131231263);

        private TextView QuantityTextView => FindTextViewById(2131231255);

        private TextView QuantityValueTextView => FindTextViewById(2131231256);

        private TextView OrderIdTextView => FindTextViewById(2131231251);

        private TextView OrderIdValueTextView => FindTextViewById(2131231252);

        private TextView RejectReasonTextView => FindTextViewById(2131231257);

        private TextView RejectReasonValueTextView => FindTextViewById(2131231258);

        private Button ShowDetailsButton => FindViewById<Button>(2131231259);

        #endregion

        #region Constructors

        public OrderRejectedItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        #endregion

        #region Methods

        protected override void OnUpdatePreview(IOrderRejectedItemViewModel viewModel)
        {
            // Only the title and time are set here, without bindings. TimeViewModel is
            // dereferenced, so it must not be null when this runs.
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            // The base captions are applied first, then this row's own captions. These are plain
            // strings from the string table, so they are assigned once and not bound.
            base.Localize();

            OrderTypeTextView.Text = LocalizedStrings.OrderType;
            SymbolTextView.Text = LocalizedStrings.Symbol;
            QuantityTextView.Text = LocalizedStrings.Quantity;
            OrderIdTextView.Text = LocalizedStrings.OrderId;
            RejectReasonTextView.Text = LocalizedStrings.RejectReason;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IOrderRejectedItemViewModel>, IOrderRejectedItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Title and time are also bound, unlike in OnUpdatePreview, so they follow later
            // changes to the view model.
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            // AccountTextView carries two bindings: its text, and a background resource picked
            // from EnvironmentType by the converter.
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(OrderTypeValueTextView, vm => vm.OrderTypeString);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            // OrderId passes through LongToStringConverter before it reaches the text view.
            bindingSet.BindText(OrderIdValueTextView, vm => vm.OrderId, LongToStringConverter.Instance);
            bindingSet.BindText(RejectReasonValueTextView, vm => vm.RejectReasonText);
            bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
            // The same button gets its caption from ShowDetailsText, and its click and enabled
            // state from ShowDetailsCommand.
            bindingSet.BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// Narrows FindViewById to TextView so each property above stays a one-line lookup.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }

        #endregion
    }
}
