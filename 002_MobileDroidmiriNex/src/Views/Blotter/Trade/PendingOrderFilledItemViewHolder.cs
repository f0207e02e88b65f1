/*
 * Shows one list row for a pending order that has been filled. The base class inflates a view stub
 * whose resource id this class supplies. The row uses the same three steps as the rejected-order
 * row: OnUpdatePreview sets the title and time directly, Localize writes the fixed captions, and
 * CreateBindings links the remaining views to the view model. This row also picks an icon
 * background and a main image from EnvironmentType. Its action button takes its visibility,
 * caption and command from a nested PositionActionViewModel.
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
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;
    public class PendingOrderFilledItemViewHolder : RecyclerViewHolderWithViewStub<IPendingOrderFilledItemViewModel>
    {
        #region Properties

        /// <summary>
        /// Stub resource id handed to the base class. It is set once per instance.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231268;

        /// <summary>
        /// Like the text views below, this ImageView is looked up again on each read. The binding
        /// sets its background resource, not its image.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231265);

        private TextView TitleTextView => FindTextViewById(2131231267);

        private TextView TimeTextView => FindTextViewById(2131231266);

        private TextView AccountTextView => FindTextViewById(2131231264);

        private ImageView MainImageView => FindViewById<ImageView>(2131231279);

        private TextView MainMessageTextView => FindTextViewById(2131231272);

        private TextView DirectionAndOrderTypeTextView => FindTextViewById(2131231269);

        private TextView DirectionAndOrderTypeValueTextView => FindTextViewById(2131231270);

        private TextView SymbolTextView => FindTextViewById(2131231280);

        private TextView SymbolValueTextView => FindTextViewById(2131231281);

        private TextView QuantityTextView => FindTextViewById(2131231275);

        private TextView QuantityValueTextView => FindTextViewById(2131231276);

        private TextView OrderIdTextView => FindTextViewById(2131231273);

        private TextView OrderIdValueTextView => FindTextViewById(2131231274);

        /// <summary>
        /// Declared as a Button despite the name, so the click and enabled bindings apply to it.
        /// </summary>
        private Button ShowDetailsTextView => FindViewById<Button>(2131231277);

        #endregion

        #region Constructors

        public PendingOrderFilledItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        #endregion

        #region Methods

        protected override void OnUpdatePreview(IPendingOrderFilledItemViewModel viewModel)
        {
            // Title and time are written directly before bindings exist. TimeViewModel must not be
            // null here.
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            base.Localize();

            // The direction-and-order-type row gets the OrderType caption. Its value view shows
            // DirectionAndOrderTypeText through a binding.
            DirectionAndOrderTypeTextView.Text = LocalizedStrings.OrderType;
            SymbolTextView.Text = LocalizedStrings.Symbol;
            QuantityTextView.Text = LocalizedStrings.Quantity;
            OrderIdTextView.Text = LocalizedStrings.OrderId;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IPendingOrderFilledItemViewModel>, IPendingOrderFilledItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // EnvironmentType drives three views through three different converters: the icon
            // background here, the account background, and the main image.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);
            // BindImageResourceFromId sets the ImageView's image rather than its background.
            bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterPendingOrderImageIdConverter.Instance);
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(DirectionAndOrderTypeValueTextView, vm => vm.DirectionAndOrderTypeText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            // OrderId passes through LongToStringConverter before display.
            bindingSet.BindText(OrderIdValueTextView, vm => vm.OrderId, LongToStringConverter.Instance);
            // Each call in the chain returns something the next call is made on, so all three
            // button bindings sit in one statement. Visibility, caption and command all read from
            // PositionActionViewModel.
            bindingSet.BindVisibility(ShowDetailsTextView, vm => vm.PositionActionViewModel.IsVisible).BindText(ShowDetailsTextView, vm => vm.PositionActionViewModel.Text).BindClickAndEnability(ShowDetailsTextView, vm => vm.PositionActionViewModel.Command);
        }

        /// <summary>
        /// Narrows FindViewById to TextView for the properties above.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }

        #endregion
    }
}
