/*
 * Blotter entry that pairs an IAutochartist record with the ISymbol it refers to.
 */
using Common.Domain.Autochartist;
using Common.Domain.Symbols;

namespace Common.Domain.Blotter.Events
{
    public interface IAutochartistBlotterItem : IBlotterItem
    {
        IAutochartist Autochartist { get; }
        ISymbol SymbolModel { get; }
    }
}
