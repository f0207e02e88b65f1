/*
 * Exposes a view's inflate priority, which callers can read and set.
 */
namespace Mobile.Droid.miriNex.Views;

using Mobile.Droid.Infrastructure.Views;

public interface IInflatePriorityProvider
{
    InflatePriority InflatePriority { get; set; }
}
