/*
 * Renders one onboarding ribbon item whose whole surface acts as a button. CreateBindings wires
 * the view's click and enabled state to one command and a close button to another. It also binds
 * visibility flags for the close button and the navigation arrow, plus the title text. The
 * background comes from the Color property, which the binding sets by name from two view model
 * values merged by FluidOnBoardingColorCombiner.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems
{
    public class FluidOnBoardingView : BindableView<FluidOnBoardingView, IFluidOnBoardingItemViewModel>
    {
        /// <summary>
        /// Backing value for Color, kept so the getter can return what SetBackgroundColor last
        /// received.
        /// </summary>
        private Color _color;

        public FluidOnBoardingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Constructor for code-side creation; it passes null attributes to the base so the view
        /// can be built without XML.
        /// </summary>
        public FluidOnBoardingView(Context context) : base(context, null)
        {
        }

        protected override int LayoutId => Resource.Layout.Main_FluidOnBoardingView;

        /// <summary>
        /// Marked as used because its only writer is the binding, which targets it through
        /// nameof(Color).
        /// </summary>
        [UsedImplicitly]
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Every assignment repaints the background, even when the same color is set again.
                SetBackgroundColor(value);
            }
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<FluidOnBoardingView, IFluidOnBoardingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindClickAndEnability(this, vm => vm.TryToExecuteOnBoardingCommand) //use whole view as a clickable control
                .BindClickAndEnability(CloseButton, vm => vm.HideOnBoardingCommand)  // a button to close onboarding flow
                .BindVisibility(CloseButton, vm => vm.IsCloseButtonVisible)
                .BindVisibility(NavigationArrowImageView, vm => vm.IsNavigationArrowVisible)
                .BindText(TextView, vm => vm.Title)
                .BindManyProperties(this, nameof(Color), FluidOnBoardingColorCombiner.Instance, vm => vm.CustomColor, vm => vm.Color);
        }

        private ImageButton CloseButton => FindViewById<ImageButton>(Resource.Id.Main_View_FluidOnBoardingView_CloseButton);
        private TextView TextView => FindViewById<TextView>(Resource.Id.Main_View_FluidOnBoardingView_TextView);
        private ImageView NavigationArrowImageView => FindViewById<ImageView>(Resource.Id.Main_View_FluidOnBoardingView_NavigationArrowImageView);
    }
}
