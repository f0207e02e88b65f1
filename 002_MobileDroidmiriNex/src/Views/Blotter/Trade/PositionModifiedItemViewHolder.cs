/*
 * Fills a blotter card about a modified trade position. The card has a header with icon, title,
 * time and account, then a main image and message. Below that are label/value pairs for direction,
 * symbol, quantity, take profit, stop loss and position id, plus an optional action button. The
 * card body lives in the view stub named by ViewStubResourceId. Labels get fixed localized
 * strings, and the values come from bindings. EnvironmentType picks the icon background, the
 * account background and the main image through three converters.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    public class PositionModifiedItemViewHolder : RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>
    {
        /// <summary>
        /// Tells the base class which view stub in the card layout holds this card's body.
        /// </summary>
        protected override int ViewStubResourceId => Resource.Id.cardActionViewStub;

        public PositionModifiedItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Sets only title and time directly from the passed view model, without bindings; every
        /// other field is left to CreateBindings.
        /// </summary>
        protected override void OnUpdatePreview(IPositionModifiedItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        /// <summary>
        /// Base labels are set first. These six views are fixed captions whose matching value views
        /// are filled by bindings, so their text comes from MobileStrings rather than from the view
        /// model.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            DirectionTextView.Text = MobileStrings.Direction;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            TakeProfitTextView.Text = MobileStrings.TakeProfit;
            StopLossTextView.Text = MobileStrings.StopLoss;
            PositionIdTextView.Text = MobileStrings.PositionID;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>, IPositionModifiedItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The icon's background resource id is derived from EnvironmentType. The generic
            // arguments are written out as holder type, view model type, source value type and
            // target view type.
            bindingSet.BindBackgroundResourceId<RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>, IPositionModifiedItemViewModel, EnvironmentType, ImageView>(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);

            // AccountTextView gets two bindings: its text from AccountText above, and its
            // background from EnvironmentType through a separate converter.
            bindingSet.BindBackgroundResourceId<RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>, IPositionModifiedItemViewModel, EnvironmentType, TextView>(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);

            // A third converter maps the same EnvironmentType to the main image's resource id, so
            // all three environment-dependent visuals follow one property.
            bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterPositionModifiedImageIdConverter.Instance);

            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);

            bindingSet.BindText(DirectionValueTextView, vm => vm.DirectionText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            bindingSet.BindText(TakeProfitValueTextView, vm => vm.TakeProfit);
            bindingSet.BindText(StopLossValueTextView, vm => vm.StopLoss);
            // PositionId is a long, so it goes through LongToStringConverter before reaching the
            // text view.
            bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId, LongToStringConverter.Instance);

            // Each call returns the binding set, so this chain binds the button's text, visibility
            // and click/enabled state all from the nested PositionActionViewModel.
            bindingSet.BindText(ActionButton, vm => vm.PositionActionViewModel.Text)
                .BindVisibility(ActionButton, vm => vm.PositionActionViewModel.IsVisible)
                .BindClickAndEnability(ActionButton, vm => vm.PositionActionViewModel.Command);
        }

        /// <summary>
        /// Each of these properties runs its lookup on every read, so the result is whatever the
        /// item view holds for that id at the time.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.cardActionIconView);
        private TextView TitleTextView => FindTextViewById(Resource.Id.cardActionTitleTextView);
        private TextView TimeTextView => FindTextViewById(Resource.Id.cardActionTimeTextView);
        private TextView AccountTextView => FindTextViewById(Resource.Id.cardActionAccountTextView);
        private ImageView MainImageView => FindViewById<ImageView>(Resource.Id.positionModifiedImageView);
        private TextView MainMessageTextView => FindTextViewById(Resource.Id.positionModifiedMessageTextView);
        private TextView DirectionTextView => FindTextViewById(Resource.Id.positionModifiedDirectionTextView);
        private TextView DirectionValueTextView => FindTextViewById(Resource.Id.positionModifiedDirectionValueTextView);
        private TextView SymbolTextView => FindTextViewById(Resource.Id.positionModifiedSymbolTextView);
        private TextView SymbolValueTextView => FindTextViewById(Resource.Id.positionModifiedSymbolValueTextView);
        private TextView QuantityTextView => FindTextViewById(Resource.Id.positionModifiedQuantityTextView);
        private TextView QuantityValueTextView => FindTextViewById(Resource.Id.positionModifiedQuantityValueTextView);
        private TextView TakeProfitTextView => FindTextViewById(Resource.Id.positionModifiedTakeProfitTextView);
        private TextView TakeProfitValueTextView => FindTextViewById(Resource.Id.positionModifiedTakeProfitValueTextView);
        private TextView StopLossTextView => FindTextViewById(Resource.Id.positionModifiedStopLossTextView);
        private TextView StopLossValueTextView => FindTextViewById(Resource.Id.positionModifiedStopLossValueTextView);
        private TextView PositionIdTextView => FindTextViewById(Resource.Id.positionModifiedPositionIdTextView);
        private TextView PositionIdValueTextView => FindTextViewById(Resource.Id.positionModifiedPositionIdValueTextView);
        private Button ActionButton => FindViewById<Button>(Resource.Id.cardActionButton);

        /// <summary>
        /// Shorthand for the many TextView lookups above; it adds no checks of its own.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
