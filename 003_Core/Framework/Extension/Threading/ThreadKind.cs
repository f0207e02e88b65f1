namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// The thread an object may be used from.
    /// </summary>
    public enum ThreadKind
    {
        Any,
        Main,
        NonUI,

        /// <summary>Bound to the main thread once it is created there.</summary>
        SetToMainOnCreate
    }
}
