namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// A platform view handed to platform services (gesture recognizers) by cross-platform code.
    /// </summary>
    public interface IView
    {
    }
}
