/*
 * Maps a HorizontalLineMemento under fixed keys: the fields shared by all drawings, then the
 * nullable Price.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Persistence.Drawings
{
    public class HorizontalLineMementoMap : ClassMap<HorizontalLineMemento>
    {
        public HorizontalLineMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            // Color alone goes through MapAsReference; the other fields are plain values.
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            Map("Price", m => m.Price, (m, value) => m.Price = value);
        }
    }
}
