namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// What a bindable view's <c>Prebind</c> asks of its bindings. Prebind runs for every data context the
    /// view gets, before any binding is made for it.
    /// </summary>
    public enum BindMode
    {
        // Bind once, right after Prebind; later data contexts reach the bindings made then. The names say
        // what the view's Prebind has done (set its views, its children's data contexts) or how its bindings run.
        Default,
        DefaultBind,
        FirstTime,
        ApplyBindings,
        Create,
        Any,
        Normal,
        Start,
        Binding,
        Native,
        Synchron,
        JustInTime,
        OneTime,
        OneTimeBind,
        ManualWithOneTime,
        OneTimeThenLostAllReferences,
        SkipRebind,
        BindOutgoing,
        WithChildren,
        ONLY_GLOBAL,

        // Bind anew after every Prebind.
        CreateBindingsAfterBind,
        Full,

        // Bind once, on the UI looper's next turn, so the view is first shown with what Prebind set.
        Async,
        ApplyBindingsDeferred,
        Lazy,
        OnPostInflate
    }
}
