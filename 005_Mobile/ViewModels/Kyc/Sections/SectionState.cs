/*
 * Lists the states a section can show: draft, completed, error or warning.
 */
namespace Mobile.ViewModels.Kyc.Sections
{
    public enum SectionState
    {
        Draft,
        Completed,
        Error,
        Warning
    }
}
