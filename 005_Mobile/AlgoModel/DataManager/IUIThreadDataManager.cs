/*
 * Extends IUIThreadReadOnlyDataManager without declaring any members of its own.
 */
namespace Mobile.AlgoModel.DataManager
{
    public interface IUIThreadDataManager : IUIThreadReadOnlyDataManager
    {
    }
}
