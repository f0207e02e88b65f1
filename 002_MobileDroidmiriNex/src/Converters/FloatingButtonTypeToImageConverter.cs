/*
 * Chooses the image id for the floating action button from its type. Three order types share one
 * id, and a null type yields 0.
 */
using Mobile.ViewModels.Controls.ActionButton;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class FloatingButtonTypeToImageConverter : ValueConverter<ActionButtonType?, int>
    {
        public static readonly FloatingButtonTypeToImageConverter Instance = new FloatingButtonTypeToImageConverter();

        private FloatingButtonTypeToImageConverter()
        {
        }

        protected override int TypedConvert(ActionButtonType? value, object parameter)
        {
            // 0 is Android's null resource id, so a button with no type is given no image
            // resource.
            if (value == null)
                return 0;

            switch (value.Value)
            {
                case ActionButtonType.MarketOrder:
                    return 2131165474;

                case ActionButtonType.StopOrder:
                // StopOrder, OrderWithParameters and LimitOrder fall through to the same id.
                case ActionButtonType.OrderWithParameters:
                case ActionButtonType.LimitOrder:
                    return 2131165455;

                case ActionButtonType.SellOrBuy:
                    return 2131165594;

                default:
                    // Any type not listed goes to the base TypedConvert rather than throwing here.
                    return base.TypedConvert(value, parameter);
            }
        }
    }
}
