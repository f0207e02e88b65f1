/*
 * Agreement kinds that need confirmation; the single member is pinned to zero explicitly.
 */
namespace Common.Domain.AgreementConfirmation
{
    public enum AgreementType
    {
        CTraderEula = 0
    }
}
