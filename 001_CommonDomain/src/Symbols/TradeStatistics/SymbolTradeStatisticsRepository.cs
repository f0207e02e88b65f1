/*
 * Fetches a symbol's statistics from the server and writes the raw response JSON to a file named
 * after the symbol before parsing it. When the connection is not ready or the request fails, the
 * last written file is read instead. One lock serializes file reads and writes within this
 * instance.
 */
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols.TradeStatistics
{
    /// <summary>
    /// Keeps each symbol's statistics as the server gave them, in a file of the symbol's name in the folder
    /// <see cref="ITradeStatisticCacheFolderPathService"/> names.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ISymbolTradeStatisticsRepository))]
    public sealed class SymbolTradeStatisticsRepository : ISymbolTradeStatisticsRepository
    {
        private readonly CopyTradingConnection _connection;
        private readonly ITradeStatisticCacheFolderPathService _folderPathService;
        private readonly object _sync = new object();

        public SymbolTradeStatisticsRepository(CopyTradingConnection connection, ITradeStatisticCacheFolderPathService folderPathService)
        {
            _connection = connection;
            _folderPathService = folderPathService;
        }

        public SymbolTradeStatistics GetCached(string symbolName)
        {
            lock (_sync)
            {
                string path = PathOf(symbolName);
                // Null when nothing was ever stored for the symbol. The file text is parsed again
                // on every call.
                return File.Exists(path) ? SymbolTradeStatistics.FromJson(File.ReadAllText(path)) : null;
            }
        }

        public async Task<SymbolTradeStatistics> LoadAsync(string symbolName, IPublicCancellationToken cancellationToken)
        {
            if (_connection.IsReady)
            {
                RequestResult<JsonElement> result = await _connection.SendAsync("GetTradeStatistics", new { symbolName }, cancellationToken);
                if (result.Succeed)
                {
                    // The raw text is stored unchanged, so a cached read parses exactly what a
                    // fresh load parsed.
                    string json = result.Response.GetRawText();
                    lock (_sync)
                    {
                        // The folder is created before each write in case it does not exist yet;
                        // the call does nothing when it is present.
                        Directory.CreateDirectory(_folderPathService.GetStatisticCacheFolder());
                        File.WriteAllText(PathOf(symbolName), json);
                    }

                    return SymbolTradeStatistics.FromJson(json);
                }
            }

            // Reached when the connection is not ready or the request fails. Returns null if no
            // file exists.
            return GetCached(symbolName);
        }

        private string PathOf(string symbolName)
        {
            // The symbol name is used as is for the file name, so EURUSD maps to EURUSD.json in
            // the cache folder.
            return Path.Combine(_folderPathService.GetStatisticCacheFolder(), symbolName + ".json");
        }
    }
}
