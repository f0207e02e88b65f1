/*
 * Receives a call each time a second has passed.
 */
namespace Common.Domain.Listeners
{
    public interface ISecondPassedEventListener
    {
        void OnSecondPassed();
    }
}
