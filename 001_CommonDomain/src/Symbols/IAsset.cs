namespace Common.Domain.Symbols
{
    /// <summary>
    /// A currency or other asset that amounts are held in.
    /// </summary>
    public interface IAsset
    {
        long Id { get; }

        string Name { get; }

        string DisplayName { get; }

        int Digits { get; }
    }
}
