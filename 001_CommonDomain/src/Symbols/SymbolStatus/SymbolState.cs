namespace Common.Domain.Symbols.SymbolStatus
{
    public enum SymbolState
    {
        Tradable,
        CloseOnly,
        Disabled,
        Absent
    }
}
