/*
 * Formats a nullable value for a symbol name into a string, asynchronously and cancellably; the
 * signature accepts null values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter
{
    [SuppressMessage("ReSharper", "UnusedMemberInSuper.Global", Justification = "Will be used in the future.")]
    public interface IBlotterSymbolValueFormatterService
    {
        Task<string> Format(string symbolName, double? value, IPublicCancellationToken publicCancellationToken);
    }
}
