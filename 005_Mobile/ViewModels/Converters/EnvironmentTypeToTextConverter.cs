/*
 * Labels an account environment; it has only two outcomes.
 */
using Common.Domain.Account;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class EnvironmentTypeToTextConverter : ValueConverter<EnvironmentType, string>
    {
        public static readonly EnvironmentTypeToTextConverter Instance = new EnvironmentTypeToTextConverter();

        protected override string TypedConvert(EnvironmentType value, object parameter)
        {
            // Every value other than Live reads as Demo.
            return value == EnvironmentType.Live ? MobileStrings.Live : MobileStrings.Demo;
        }
    }
}
