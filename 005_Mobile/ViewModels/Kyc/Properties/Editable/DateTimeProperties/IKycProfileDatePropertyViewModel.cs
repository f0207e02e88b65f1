/*
 * Declares a titled date property whose nullable value can be read and set.
 */
using System;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    public interface IKycProfileDatePropertyViewModel
    {
        string Title { get; }

        DateTime? Value { get; set; }
    }
}
