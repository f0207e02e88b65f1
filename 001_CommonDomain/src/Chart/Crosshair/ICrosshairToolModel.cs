/*
 * Groups two crosshair models, named Prime and Measure.
 */
namespace Common.Domain.Chart.Crosshair
{
    public interface ICrosshairToolModel
    {
        ICrosshairModel Prime { get; }

        ICrosshairModel Measure { get; }
    }
}
