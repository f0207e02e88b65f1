/*
 * Immutable settings for opening an account, with four URLs: plain and framed, each with and
 * without a token. All four are strings, so their constructor order must stay (url, frameUrl,
 * urlWithToken, frameUrlWithToken).
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public class OpenAccountInfo : IOpenAccountInfo
	{
		public OpenAccountInfo(string url, string frameUrl, string urlWithToken, string frameUrlWithToken)
		{
			Url = url;
			FrameUrl = frameUrl;
			UrlWithToken = urlWithToken;
			FrameUrlWithToken = frameUrlWithToken;
		}

		public string Url { get; }
		
		public string FrameUrl { get; }
		
		public string UrlWithToken { get; }
		
		public string FrameUrlWithToken { get; }
	}
}
