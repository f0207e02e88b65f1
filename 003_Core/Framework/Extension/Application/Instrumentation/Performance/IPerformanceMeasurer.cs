using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    public interface IPerformanceMeasurer
    {
        /// <summary>The measures started while no other was open, in start order.</summary>
        IReadOnlyList<PerformanceMeasure> Measures { get; }

        /// <summary>Starts a measure that ends when the result is disposed; a measure started meanwhile in the same flow becomes its child.</summary>
        IDisposable Measure(string name, PerformanceEventLevel level, PerformanceEventKind kind);
    }
}
