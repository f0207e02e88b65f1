using Android.Views;
using Mobile.ViewModels.Controls.ActionBar;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts type of viewmodel title to it's visibility.
    /// </summary>
    public sealed class TitleViewTypeToVisibilityConverter : ValueConverter<TitleViewType, ViewStates>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="TitleViewTypeToVisibilityConverter"/>.
        /// </summary>
        public static readonly TitleViewTypeToVisibilityConverter Instance = new TitleViewTypeToVisibilityConverter();


        /// <inheritdoc />
        protected override ViewStates TypedConvert(TitleViewType value, object parameter)
        {
// ReSharper disable once PossibleInvalidCastException
            var parameterValue = (TitleViewType) parameter;

            // Parameter must be a boxed TitleViewType; the view is shown only when it equals the
            // bound value.
            return value == parameterValue
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}
