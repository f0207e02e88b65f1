/*
 * Immutable asset whose display name is always the same as its name. The id and digits come from
 * the caller.
 */
namespace Common.Domain.Symbols
{
    public sealed class Asset : IAsset
    {
        public Asset(long id, string name, int digits)
        {
            Id = id;
            Name = name;
            DisplayName = name;
            Digits = digits;
        }

        public long Id { get; }

        public string Name { get; }

        public string DisplayName { get; }

        public int Digits { get; }
    }
}
