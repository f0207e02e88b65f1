/*
 * One trader rank with its commission text and whether it is selected.
 */
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface ITraderRankViewModel
    {
        string Name { get; }

        string Commission { get; }

        bool IsSelected { get; }
    }
}
