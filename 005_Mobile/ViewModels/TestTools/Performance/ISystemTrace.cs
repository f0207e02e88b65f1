namespace Mobile.ViewModels.TestTools.Performance
{
    /// <summary>
    /// The platform's system trace (named sections that nest).
    /// </summary>
    public interface ISystemTrace
    {
        void BeginSection(string name);

        void EndSection();
    }
}
