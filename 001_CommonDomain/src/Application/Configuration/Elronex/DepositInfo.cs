/*
 * Immutable pair of deposit URLs, one for the page and one for a frame, each carrying a token.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public class DepositInfo : IDepositInfo
	{
		public DepositInfo(string urlWithToken, string frameUrlWithToken)
		{
			UrlWithToken = urlWithToken;
			FrameUrlWithToken = frameUrlWithToken;
		}

		public string UrlWithToken { get; }
		
		public string FrameUrlWithToken { get; }
	}
}
