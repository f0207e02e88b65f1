/*
 * Immutable settings for the MyElronex page: a title plus a plain URL with a token and a frame URL
 * with a token.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public class MyElronexInfo : IMyElronexInfo
	{
		public MyElronexInfo(string title, string urlWithToken, string frameUrlWithToken)
		{
			Title = title;
			UrlWithToken = urlWithToken;
			FrameUrlWithToken = frameUrlWithToken;
		}

		public string Title { get; }

		public string UrlWithToken { get; }
		
		public string FrameUrlWithToken { get; }
	}
}
