/*
 * Creation strategy that returns a new ConsoleLogger for each requested name.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    public sealed class ConsoleLoggerCreationStrategy : ILoggerCreationStrategy
    {
        public ILogger GetLoggerWithName(string name)
        {
            return new ConsoleLogger(name);
        }
    }
}
