/*
 * Referral URL base plus an array of redirect destinations.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IPartnerInfo
    {
        string ReferalUrlBase { get; }
        RedirectDestination[] RedirectDestinations { get; }
    }
}
