namespace Common.Domain.Context
{
    /// <summary>
    /// Comment of the order being made.
    /// </summary>
    public interface ICommentContext : IContext<string>
    {
    }
}
