namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// When a bindable view creates its bindings.
    /// </summary>
    public enum BindMode
    {
        /// <summary>Right away, with or without a data context.</summary>
        Default,

        /// <summary>When the first data context arrives.</summary>
        FirstTime,

        /// <summary>Anew for every data context set.</summary>
        CreateBindingsAfterBind
    }
}
