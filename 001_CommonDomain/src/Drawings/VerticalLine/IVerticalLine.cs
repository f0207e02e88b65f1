/*
 * A drawing at one time, which may be null and can be changed.
 */
using System;

namespace Common.Domain.Drawings.VerticalLine
{
    public interface IVerticalLine : IMainThreadDrawing
    {
        DateTime? DateTime { get; set; }
    }
}
