namespace Common.Domain.Trading.Signals.Bbsp
{
    /// <summary>
    /// What a BBSP target expects: a rise, a fall, or a range between supports and resistances.
    /// </summary>
    public enum BbspTargetKind
    {
        Long,
        Short,
        Neutral
    }
}
