using System;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// A chart point; null parts are not placed yet.
    /// </summary>
    public interface IPoint
    {
        double? Price { get; set; }

        DateTime? DateTime { get; set; }
    }
}
