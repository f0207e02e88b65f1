namespace Core.Mapper.Configuration
{
    public enum MemberMapKind
    {
        /// <summary>A plain value stored as it is.</summary>
        Value,

        /// <summary>An object stored through its own class map.</summary>
        Reference,

        /// <summary>A sequence whose items are stored through the item type's class map.</summary>
        Collection
    }
}
