namespace Common.Domain.Application.Configuration
{
	/// <summary>
	/// The partner program's referral URL base and the places a partner link may redirect to.
	/// </summary>
	public class PartnerInfo : IPartnerInfo
	{
		public PartnerInfo(string referalUrlBase, RedirectDestination[] redirectDestinations)
		{
			ReferalUrlBase = referalUrlBase;
			RedirectDestinations = redirectDestinations;
		}

		public string ReferalUrlBase { get; }

		public RedirectDestination[] RedirectDestinations { get; }
	}
}
