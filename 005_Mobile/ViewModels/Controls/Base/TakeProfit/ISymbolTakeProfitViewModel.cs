/*
 * Marks the take-profit kind of symbol protection view model, adding no members.
 */
namespace Mobile.ViewModels.Controls.Base.TakeProfit
{
    public interface ISymbolTakeProfitViewModel : ISymbolProtectionViewModel
    {
    }
}
