namespace Common.Domain.Drawings
{
    /// <summary>
    /// Marks a placement preview, which is not saved.
    /// </summary>
    public interface IMainThreadDrawingPrototype
    {
    }
}
