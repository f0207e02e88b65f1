/*
 * Returns a channel name string on demand.
 */
namespace Common.Domain.Application.Configuration
{
	public interface IChannelProvider
	{
		string GetChannel();
	}
}
