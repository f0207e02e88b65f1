/*
 * Declares a yes/no property that can be validated, with a title, a settable value and a flag for
 * whether it can be edited.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    public interface IKycProfileBooleanPropertyViewModel : IViewModelWithValidation
    {
        string Title { get; }

        bool Value { get; set; }

        bool IsEnabled { get; }
    }
}
