/*
 * Declares the view model of a yes/no agreement row that also carries hyperlinks, held in a
 * UI-thread collection, and tells bindings when its properties change.
 */
using System.ComponentModel;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    public interface IKycProfileAgreementPropertyViewModel : IKycProfileBooleanPropertyViewModel, INotifyPropertyChanged
    {
        UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; }
    }
}
