/*
 * Shows or hides a protection view depending on its view model state.
 */
using Android.Views;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ProtectionStateToViewStatesConverter : ValueConverter<ProtectionViewModelState, ViewStates>
    {
        public static readonly ProtectionStateToViewStatesConverter Instance = new ProtectionStateToViewStatesConverter();

        private ProtectionStateToViewStatesConverter()
        {
        }

        protected override ViewStates TypedConvert(ProtectionViewModelState value, object parameter)
        {
            return Convert(value);
        }

        /// <summary>
        /// Public static, so code outside bindings can apply the same rule.
        /// </summary>
        public static ViewStates Convert(ProtectionViewModelState value)
        {
            // NotSet, DefaultText, HasValue and SenseError are visible. Every other state falls to
            // Gone, so an unmapped state hides the view instead of throwing.
            return value switch
            {
                ProtectionViewModelState.NotSet or ProtectionViewModelState.DefaultText or ProtectionViewModelState.HasValue or ProtectionViewModelState.SenseError => ViewStates.Visible,
                _ => ViewStates.Gone
            };
        }
    }
}
