/*
 * Immutable profile settings holding a plain URL and a URL with a token.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public class ProfileInfo
	{
		public ProfileInfo(string url, string urlWithToken)
		{
			Url = url;
			UrlWithToken = urlWithToken;
		}

		public string Url { get; }

		public string UrlWithToken { get; }
	}
}
