/*
 * Maps the Drawings list of AllDrawingsMemento as a collection under the key Drawings.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Persistence.Drawings
{
    public class AllDrawingsMementoMap : ClassMap<AllDrawingsMemento>
    {
        public AllDrawingsMementoMap()
        {
            MapAsCollection("Drawings", m => m.Drawings, (m, value) => m.Drawings = value);
        }
    }
}
