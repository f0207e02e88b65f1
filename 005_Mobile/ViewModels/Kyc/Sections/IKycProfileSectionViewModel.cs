/*
 * Declares what every profile section shows: number, title, error and warning messages, state, an
 * expand command and a settable expanded flag, all with change notification.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IKycProfileSectionViewModel : INotifyPropertyChanged
    {
        int Number { get; }

        string Title { get; }

        string ErrorMessage { get; }

        string WarningMessage { get; }

        SectionState State { get; }

        IMobileCommand ExpandCommand { get; }

        bool IsExpanded { get; set; }
    }
}
