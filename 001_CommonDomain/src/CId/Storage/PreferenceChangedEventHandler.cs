namespace Common.Domain.CId.Storage
{
    /// <summary>
    /// Event occurs when some of value storing in a storage by a storage key were changed.
    /// </summary>
    /// <param name="name">StorageKey of value</param>
    public delegate void PreferenceChangedEventHandler(string name);
}
