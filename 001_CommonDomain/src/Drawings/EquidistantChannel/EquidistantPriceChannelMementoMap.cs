/*
 * Lists the channel memento's persisted values by name. These are the style and lock fields shared
 * with the beam maps, the start and end points split into prices and times, and the channel's own
 * distance, extension and angle values.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.EquidistantChannel
{
    public class EquidistantPriceChannelMementoMap : ClassMap<EquidistantPriceChannelMemento>
    {
        public EquidistantPriceChannelMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            // Color is the one entry here mapped as a reference.
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            // These last three entries have no counterpart in the beam maps.
            Map("Distance", m => m.Distance, (m, value) => m.Distance = value);
            Map("ExtendToInfinity", m => m.ExtendToInfinity, (m, value) => m.ExtendToInfinity = value);
            Map("ShowAngle", m => m.ShowAngle, (m, value) => m.ShowAngle = value);
        }
    }
}
