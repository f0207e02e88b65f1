/*
 * Blotter entry that pairs an ISymbol with an IAutochartist payload. Both are stored as passed,
 * and the item type is fixed through the static field handed to the base constructor.
 */
using System;
using Common.Domain.Autochartist;
using Common.Domain.Symbols;

namespace Common.Domain.Blotter.Events
{
    public class AutochartistBlotterItem : BlotterItemBase,
        IAutochartistBlotterItem
    {
        /// <summary>
        /// Being static and readonly, this is the same type value for all instances.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.Autochartist;

        public AutochartistBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ISymbol symbolModel,
            IAutochartist autochartist) : base(
            dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            Autochartist = autochartist;
            SymbolModel = symbolModel;
        }

        public IAutochartist Autochartist { get; }

        public ISymbol SymbolModel { get; }
    }
}
