/*
 * Maps each scroll-to-default-position kind to the drawable resource id of its button icon, with
 * one switch arm per named kind. The converter parameter is discarded.
 */
using Mobile.ViewModels.Chart.Panels;
using MvvmCross.Platform.Converters;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ScrollToDefaultPositionKindToResourceIdConverter : ValueConverter<ScrollToDefaultPositionKind, int>
    {
        public static readonly ScrollToDefaultPositionKindToResourceIdConverter Instance = new ScrollToDefaultPositionKindToResourceIdConverter();

        private ScrollToDefaultPositionKindToResourceIdConverter()
        {
        }

        protected override int TypedConvert(ScrollToDefaultPositionKind value, object? _)
        {
            // AfterIndicatorAdding and any unlisted kind share the same drawable, so a kind
            // without its own arm shows that icon.
            return value switch
            {
                ScrollToDefaultPositionKind.Initial =>
                    Resource.Drawable.fast_forward_currentPosition,
                ScrollToDefaultPositionKind.AfterTyping =>
                    Resource.Drawable.forward_timer,
                ScrollToDefaultPositionKind.AfterChartOpening =>
                    Resource.Drawable.rewind_timer,
                ScrollToDefaultPositionKind.AfterIndicatorAdding =>
                    Resource.Drawable.fast_rewind_indicatorSpecificInitialPosition,
                _ => Resource.Drawable.fast_rewind_indicatorSpecificInitialPosition,
            };
        }
    }
}
