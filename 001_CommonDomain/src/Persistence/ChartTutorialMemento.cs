/*
 * Remembers only whether the chart tutorial was shown.
 */
namespace Common.Domain.Persistence
{
    public class ChartTutorialMemento : IRootMemento
    {
        public bool IsShown { get; set; }
    }
}
