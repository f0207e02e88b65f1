using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter
{
    /// <summary>
    /// Writes a value of a symbol with the symbol's digits ("1.08200" for EURUSD), once the symbols are loaded; "-" for
    /// no value, and the value as it is for a symbol the broker does not offer.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IBlotterSymbolValueFormatterService))]
    public sealed class BlotterSymbolValueFormatterService : IBlotterSymbolValueFormatterService
    {
        private readonly SymbolRepository _symbolRepository;

        public BlotterSymbolValueFormatterService(SymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public async Task<string> Format(string symbolName, double? value, IPublicCancellationToken publicCancellationToken)
        {
            if (!value.HasValue)
            {
                return "-";
            }

            ISymbol symbol = (await _symbolRepository.TryGetSymbolsAsync(publicCancellationToken)).FirstOrDefault(s => s.Name == symbolName);
            return symbol == null ? value.Value.ToString(CultureInfo.CurrentCulture) : symbol.GetDigitsInfo().FormatPrice((decimal)value.Value);
        }
    }
}
