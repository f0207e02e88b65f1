/*
 * Gives the history tab's heading text for the deal time column.
 */
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    public interface IPartnerHistoryTabViewModel
    {
        string DealExecutionTimeColumnHeader { get; }
    }
}
