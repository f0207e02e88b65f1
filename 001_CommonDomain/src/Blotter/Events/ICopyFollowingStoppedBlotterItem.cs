/*
 * Blotter entry for copying stopped, carrying an ICopyInvestmentEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowingStoppedBlotterItem : IBlotterItem
    {
        ICopyInvestmentEventInfo EventInfo { get; }
    }
}
