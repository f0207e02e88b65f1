namespace Common.Domain.Services.App
{
    /// <summary>
    /// The apps of the bottom menu.
    /// </summary>
    public enum AppKind
    {
        Manual,
        SmartTrading,
        Rpa,
        Panel,
        Dynamic,
        Copy,
        Blotter,
        FundsManagement,
        Chat
    }
}
