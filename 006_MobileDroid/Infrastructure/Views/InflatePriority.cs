namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// When a view's layout is inflated: right away, or queued to the UI thread at a priority.
    /// </summary>
    public enum InflatePriority
    {
        Immediate,
        Low,
        Normal,
        High,

        // Names some views use for the same priorities.
        Instant = Immediate,
        Medium = Normal,

        // Names the chart's sheets and panels use.
        Visible = Immediate,
        Highest = High,
        Top = High,
        Early = High,
        Second = High,
        Controls = Normal,
        Bulk = Low,
        Lowest = Low,

        // Names the action bar, watchlist and symbol overview use.
        First = High,
        ConnectingTabs = Normal,
        Last = Low,

        // Names the trade tabs, order controls and protections use.
        Above = High,
        View = Normal,
        Isolated = Normal,
        MEDIUM = Normal,

        // Names the chart's crosshair and protection lines use; the crosshair is inflated as it is attached, as its panel
        // sets its colour when it binds.
        Fast = Immediate,
        Chart = Normal,

        Lower = Low,

        // Names the bindable views, fragments and their base classes use: inflated in the
        // constructor (or blocking the fragment's view creation), on attach at a priority ...
        Immediately = Immediate,
        Constructor = Immediate,
        Blocking = Immediate,
        OnAttachedToWindow = High,
        Default = Normal,
        Async = Normal,
        Large = Low,

        // A strategy's history tab: after its tabbed page's tabs.
        AfterTabs = Low,

        // ... or never on attach: only when the owner asks (these are never scheduled).
        OnDemand = 100,
        NonLazy = 101,
        Never = 102
    }
}
