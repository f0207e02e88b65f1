using System.Collections.Generic;

namespace Common.Domain.Persistence.Drawings
{
    /// <summary>
    /// Every saved drawing of every symbol.
    /// </summary>
    public class AllDrawingsMemento : IRootMemento
    {
        public List<DrawingMemento> Drawings { get; set; } = new List<DrawingMemento>();
    }
}
