/*
 * Fills one recycler list item for a filled market order from an IMarketOrderFilledItemViewModel.
 * Each view property calls FindViewById again on every access, so the holder keeps no view
 * references of its own. The preview override writes the title and time straight onto their views.
 * Localize fills the fixed caption labels, and CreateBindings ties the value views, the images
 * that depend on the environment and the details button to the view model.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    /// <summary>
    /// Preserve(AllMembers = true) tells the Xamarin linker to keep every member, including those
    /// reached only through the binding expressions below.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class MarketOrderFilledItemViewHolder : RecyclerViewHolderWithViewStub<IMarketOrderFilledItemViewModel>
    {
        private ImageView IconView => FindViewById<ImageView>(2131231227);
        private TextView TitleTextView => FindTextViewById(2131231229);
        private TextView TimeTextView => FindTextViewById(2131231228);
        private TextView AccountTextView => FindTextViewById(2131231226);
        private ImageView WatchAndMoneyImageView => FindViewById<ImageView>(2131231243);
        private TextView MainMessageTextView => FindTextViewById(2131231234);
        private TextView DirectionTextView => FindTextViewById(2131231231);
        private TextView DirectionValueTextView => FindTextViewById(2131231232);
        private TextView SymbolTextView => FindTextViewById(2131231241);
        private TextView SymbolValueTextView => FindTextViewById(2131231242);
        private TextView QuantityTextView => FindTextViewById(2131231237);
        private TextView QuantityValueTextView => FindTextViewById(2131231238);
        private TextView PositionIdTextView => FindTextViewById(2131231235);
        private TextView PositionIdValueTextView => FindTextViewById(2131231236);
        private Button ShowDetailsButton => FindViewById<Button>(2131231239);

        /// <summary>
        /// A fixed id is handed to the base holder through this override; it is set once when the
        /// object is built and never changes.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231230;

        public MarketOrderFilledItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Sets only the title and time, and sets them directly rather than through bindings.
        /// CreateBindings also binds these same two values, so both paths show the same text.
        /// </summary>
        protected override void OnUpdatePreview(IMarketOrderFilledItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        /// <summary>
        /// The base localization runs first. After it, only the caption labels beside the value
        /// views are set here; the value views are filled by bindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            DirectionTextView.Text = LocalizedStrings.MobileStrings.Direction;
            SymbolTextView.Text = LocalizedStrings.MobileStrings.Symbol;
            QuantityTextView.Text = LocalizedStrings.MobileStrings.Quantity;
            PositionIdTextView.Text = LocalizedStrings.MobileStrings.PositionID;
        }

        /// <summary>
        /// The base bindings are added first. EnvironmentType drives three separate visuals through
        /// three converters: the icon background, the account label background and the
        /// watch-and-money image. TradeSide and the long PositionId are not strings, so converters
        /// turn them into text. The details button takes its visibility, caption and
        /// click-plus-enabled state from the nested PositionActionViewModel.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IMarketOrderFilledItemViewModel>, IMarketOrderFilledItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(AccountTextView, vm => vm.AccountText)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageResourceFromId(WatchAndMoneyImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterMarketOrderImageIdConverter.Instance)
                .BindText(MainMessageTextView, vm => vm.MainMessageText)
                .BindText(DirectionValueTextView, vm => vm.TradeSide, TradeSideToStringConverter.Instance)
                .BindText(SymbolValueTextView, vm => vm.SymbolName)
                .BindText(QuantityValueTextView, vm => vm.QuantityValueText)
                .BindText(PositionIdValueTextView, vm => vm.PositionId, LongToStringConverter.Instance)
                .BindVisibility(ShowDetailsButton, vm => vm.PositionActionViewModel.IsVisible)
                .BindText(ShowDetailsButton, vm => vm.PositionActionViewModel.Text)
                .BindClickAndEnability(ShowDetailsButton, vm => vm.PositionActionViewModel.Command);
        }

        /// <summary>
        /// Shorthand for FindViewById&lt;TextView&gt;, used by every TextView property in this
        /// class.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
