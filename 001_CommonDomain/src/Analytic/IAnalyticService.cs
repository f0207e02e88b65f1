/*
 * Analytics entry point with a separate Initialize call and an Initialization task to await, plus
 * Identify with user properties, Reset, and Track for events.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;

namespace Common.Domain.Analytic
{
    public interface IAnalyticService
    {
        Task Initialization { get; }
        void Initialize();
        void Identify(System.Collections.Generic.Dictionary<string, object> userProperties);
        void Reset();
        void Track(IAnalyticEvent analyticEvent);
    }
}
