/*
 * Account-opening links in four forms: plain or frame, each with and without a token.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public interface IOpenAccountInfo
	{
		string Url { get; }
		string FrameUrl { get; }
		string UrlWithToken { get; }
		string FrameUrlWithToken { get; }
	}
}
