/*
 * Builds a full IBlotterFilter from a partial request and the current filter.
 */
namespace Common.Domain.Blotter.Filter.Update
{
    public interface IPartialUpdateRequestToBlotterFilterTranslator
    {
        IBlotterFilter ToFilter(IPartialUpdateFilterRequest request, IBlotterFilter currentFilter);
    }
}
