using System.Collections.Generic;
using Common.Domain.Application;

namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// A named snapshot of values for a troubleshooting report.
    /// </summary>
    public sealed class ServiceState : IServiceState
    {
        public ServiceState(string name, IReadOnlyDictionary<string, object> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; }

        public IReadOnlyDictionary<string, object> Values { get; }
    }
}
