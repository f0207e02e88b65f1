/*
 * Exposes a single read-only title string for whatever implements it.
 */
namespace Mobile.ViewModels.Base
{
    public interface ITitleProvider
    {
        string Title { get; }
    }
}
