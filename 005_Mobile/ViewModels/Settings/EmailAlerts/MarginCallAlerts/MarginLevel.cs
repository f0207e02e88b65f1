namespace Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts
{
    /// <summary>
    /// A margin level (equity to used margin, in percent) a margin call alert fires at, with an optional hint
    /// such as the broker's stop-out level.
    /// </summary>
    public sealed class MarginLevel
    {
        public MarginLevel(int percent, string hint = null)
        {
            Percent = percent;
            Hint = hint;
        }

        public int Percent { get; }

        public string Hint { get; }
    }
}
