namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// Size of a trade in a feed event: a CFD volume or a spread-betting stake.
    /// </summary>
    public interface IBlotterSize
    {
    }
}
