/*
 * Provides the shared place-order button for new-order tab fragments. Subclasses supply the
 * button, and the bindings tie its clicks and enabled state to the view model's PlaceOrderCommand.
 * The view model's TradeSide is converted to a color and pushed into PlaceOrderButtonColor, whose
 * setter rebuilds the button background. The button must therefore exist before bindings are
 * created.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder {
    #region using

    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Views;
    using Android.Widget;
    using AndroidX.ConstraintLayout.Widget;
    using Common.Domain.Traders;
    using Converters;
    using Extensions;
    using Mobile.Droid.miriNex.Extensions;
    using JetBrains.Annotations;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
    using global::MvvmCross.Binding.BindingContext;


    #endregion

    public abstract class NewOrderTabFragmentBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, INewOrderTabViewModel {
        /// <summary>
        /// This is read by the bindings and on every color change, so it must return the inflated
        /// button by the time CreateBindings runs.
        /// </summary>
        protected abstract ConstraintLayout PlaceOrderButton { get; }
            
        private Color _placeOrderButtonColor;
        
        [UsedImplicitly]
        public Color PlaceOrderButtonColor {
            get { return _placeOrderButtonColor; }
            [UsedImplicitly]
            set {
                // The field is stored first because CreateStateListDrawable reads it for the
                // default state.
                _placeOrderButtonColor = value;
                PlaceOrderButton.Background = CreateStateListDrawable();
            }
        }

        StateListDrawable CreateStateListDrawable() {
            // A StateListDrawable uses the first entry that matches the view's state. A disabled
            // button that is also pressed therefore shows the disabled color. The empty state
            // array matches anything, so it must stay last.
            var d = new StateListDrawable();
            d.AddState(new[] {-Android.Resource.Attribute.StateEnabled}, new ColorDrawable(Resource.Color.PlaceOrderButtonDisabledBackground.ColorFromResourceId()));
            d.AddState(new[] {Android.Resource.Attribute.StatePressed}, new ColorDrawable(Resource.Color.BuyButtonPressedColor.ColorFromResourceId()));
            d.AddState(new int[0], new ColorDrawable(_placeOrderButtonColor));

            return d;
        }

        #region Base methods

        protected override View CreateView(LayoutInflater inflater) {
            var view = base.CreateView(inflater);
            
            return view;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet) {
            base.CreateBindings(view, bindingSet);

            // The two text lines follow the command's executability, so they disable together with
            // the button.
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(PlaceOrderButton, vm => vm.PlaceOrderCommand)
                .BindEnabilityFromCommandExecutability(StickyButtonFirstLineTextView, vm => vm.PlaceOrderCommand)
                .BindEnabilityFromCommandExecutability(StickyButtonSecondLineTextView, vm => vm.PlaceOrderCommand)
                .BindText(StickyButtonSecondLineTextView, vm => vm.PlaceOrderButtonDescriptionViewModel.Value)
                .BindProperty(this, v => v.PlaceOrderButtonColor, vm => vm.TradeSide, converter: TradeSideToColorConverter.Instance);
        }

        protected override void Localize(View view) {
            base.Localize(view);
            
            // Only the first line has fixed text; the second line comes from the description
            // binding.
            StickyButtonFirstLineTextView.Text = MobileStrings.NewOrdersWindow_PlaceOrder;
        }

        #endregion

        #region Native controls

        /// <summary>
        /// These look up the control on each access, so they work only once View exists.
        /// </summary>
        TextView StickyButtonFirstLineTextView => View.FindViewById<TextView>(Resource.Id.stickyButtonFirstLineTextView);
        TextView StickyButtonSecondLineTextView => View.FindViewById<TextView>(Resource.Id.stickyButtonSecondLineTextView);

        #endregion
    }
}
