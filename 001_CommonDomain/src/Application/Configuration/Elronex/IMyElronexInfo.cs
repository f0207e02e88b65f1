/*
 * A titled link given as both a plain and a frame URL with a token.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public interface IMyElronexInfo
	{
		string Title { get; }
		string UrlWithToken { get; }
		string FrameUrlWithToken { get; }
	}
}
