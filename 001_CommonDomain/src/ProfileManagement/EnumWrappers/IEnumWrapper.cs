namespace Common.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>
    /// One answer of a profile question, as the server lists it.
    /// </summary>
    public interface IEnumWrapper
    {
        int Id { get; }

        string Title { get; }
    }
}
