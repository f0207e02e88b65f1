/*
 * Marks the take-profit form; it adds nothing to the shared protection members.
 */
namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionTakeProfitViewModel : IModifyPositionProtectionViewModel
    {
    }
}
