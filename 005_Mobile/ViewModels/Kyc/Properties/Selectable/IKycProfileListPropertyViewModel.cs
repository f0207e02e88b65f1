/*
 * Declares a titled pick-one-from-a-list property with a title style, an error or warning text,
 * untyped options and an untyped selected item that the view sets.
 */
using System.Collections;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    public interface IKycProfileListPropertyViewModel
    {
        string Title { get; }

        TitleStyle TitleStyle { get; }

        string ErrorOrWarning { get; }

        bool HasWarnings { get; }

        IEnumerable Options { get; }

        object Selected { get; set; }

        bool IsEnabled { get; }
    }
}
