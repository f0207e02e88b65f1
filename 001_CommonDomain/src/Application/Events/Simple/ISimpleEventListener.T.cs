/*
 * Listener that receives one value for each event.
 */
namespace Common.Domain.Application.Events.Simple
{
	public interface ISimpleEventListener<T>
	{
		void OnEvent(T value);
	}
}
