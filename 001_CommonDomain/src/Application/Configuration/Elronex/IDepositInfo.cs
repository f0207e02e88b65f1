/*
 * Deposit page addresses with a token, one plain and one for frames.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public interface IDepositInfo
	{
		string UrlWithToken { get; }
		string FrameUrlWithToken { get; }
	}
}
