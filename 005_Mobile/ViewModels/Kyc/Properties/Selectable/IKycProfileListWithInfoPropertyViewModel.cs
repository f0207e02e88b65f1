/*
 * Extends the list property with a command that shows more information about it.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    public interface IKycProfileListWithInfoPropertyViewModel : IKycProfileListPropertyViewModel
    {
        IMobileCommand ShowAdditionalInfoCommand { get; }
    }
}
