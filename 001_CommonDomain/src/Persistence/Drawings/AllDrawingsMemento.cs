using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.Domain.Persistence.Drawings
{
    /// <summary>
    /// Every saved drawing of every symbol.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(AllDrawingsMemento))]
    public class AllDrawingsMemento : IRootMemento
    {
        public List<DrawingMemento> Drawings { get; set; } = new List<DrawingMemento>();
    }
}
