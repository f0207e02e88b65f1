/*
 * Blotter entry whose only own data is an ICopyInvestmentEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowingStartedBlotterItem : IBlotterItem
    {
        ICopyInvestmentEventInfo EventInfo { get; }
    }
}
