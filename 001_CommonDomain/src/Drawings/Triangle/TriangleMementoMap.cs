/*
 * Tells the mapper how to read and write a TriangleMemento under fixed string keys, with the
 * fields shared by all drawings first and then each of the three points split into its own price
 * and time keys.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Triangle
{
    public class TriangleMementoMap : ClassMap<TriangleMemento>
    {
        public TriangleMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            // The setters write into the existing point objects, so they rely on TriangleMemento
            // creating all three; the keys pair up as PriceFirst with DateTimeFirst and so on for
            // Second and Third.
            Map("PriceFirst", m => m.FirstPoint.Price, (m, value) => m.FirstPoint.Price = value);
            Map("DateTimeFirst", m => m.FirstPoint.DateTime, (m, value) => m.FirstPoint.DateTime = value);
            Map("PriceSecond", m => m.SecondPoint.Price, (m, value) => m.SecondPoint.Price = value);
            Map("DateTimeSecond", m => m.SecondPoint.DateTime, (m, value) => m.SecondPoint.DateTime = value);
            Map("PriceThird", m => m.ThirdPoint.Price, (m, value) => m.ThirdPoint.Price = value);
            Map("DateTimeThird", m => m.ThirdPoint.DateTime, (m, value) => m.ThirdPoint.DateTime = value);
        }
    }
}
