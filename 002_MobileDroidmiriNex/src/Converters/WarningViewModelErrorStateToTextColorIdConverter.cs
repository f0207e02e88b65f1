using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="IWarningViewModel"/> error state to text color id.
    /// </summary>
    public sealed class WarningViewModelErrorStateToTextColorIdConverter : ValueConverter<IWarningViewModel, int>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="WarningViewModelErrorStateToTextColorIdConverter"/>.
        /// </summary>
        public static readonly WarningViewModelErrorStateToTextColorIdConverter Instance = new WarningViewModelErrorStateToTextColorIdConverter();

        private WarningViewModelErrorStateToTextColorIdConverter()
        {
        }

        /// <inheritdoc />
        protected override int TypedConvert(IWarningViewModel warningViewModel, object parameter)
        {
            // Error warnings use a raw numeric colour id; all other warnings use the medium light
            // text colour.
            return warningViewModel.IsError
                ? 2131034189
                : Resource.Color.textColorMediumLight;
        }
    }
}
