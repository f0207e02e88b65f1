/*
 * Keeps the favourite chart periods in a repository collection and reads them from a JSON file in
 * the settings folder on construction. The whole file is rewritten after each call that actually
 * adds or removes a period. The folder comes from the settings folder service when the container
 * can resolve it, and otherwise from a folder under the local application data directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Common.Domain.Application;
using Common.Domain.ChartFrames;
using Common.Domain.Repositories.Collections;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Chart
{
    /// <summary>
    /// The user's favourite chart periods, each held once and kept in a file in the settings
    /// folder.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFavoriteChartFramePeriodPersistenceService))]
    public class FavoriteChartFramePeriodPersistenceService : IFavoriteChartFramePeriodPersistenceService
    {
        private const string FileName = "favorite-periods.json";
        private readonly RepositoryItemsCollection<ChartFramePeriod> _items = new RepositoryItemsCollection<ChartFramePeriod>();
        private readonly string _filePath;

        public FavoriteChartFramePeriodPersistenceService(IComponentContext componentContext)
        {
            string folder = componentContext.TryResolve(out IApplicationSettingsFolderPathService paths)
                ? paths.GetSettingsDirectory()
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "miriNex");
            _filePath = Path.Combine(folder, FileName);
            Load();
        }

        public IRepositoryItems<ChartFramePeriod> Items => _items;

        public void AddFavorite(ChartFramePeriod chartFramePeriod)
        {
            // Adding a period already held does nothing and does not write the file.
            if (_items.Contains(chartFramePeriod))
                return;
            _items.Add(chartFramePeriod);
            Save();
        }

        public void RemoveFavorite(ChartFramePeriod chartFramePeriod)
        {
            // Matched by Equals, so an equal period built elsewhere removes the stored one.
            // Nothing is written when no period matches.
            var item = _items.FirstOrDefault(p => p.Equals(chartFramePeriod));
            if (item == null)
                return;
            _items.Remove(item);
            Save();
        }

        private void Load()
        {
            if (!File.Exists(_filePath))
                return;
            try
            {
                // A file holding JSON null gives an empty list. A file that is not valid JSON
                // throws before any item is added, and the catch leaves the list empty.
                foreach (var saved in JsonSerializer.Deserialize<SavedPeriod[]>(File.ReadAllText(_filePath)) ?? new SavedPeriod[0])
                    _items.Add(new ChartFramePeriod(saved.Type, saved.Value));
            }
            catch (JsonException)
            {
            }
        }

        private void Save()
        {
            // Creates the folder if it is missing, since the first save may happen before the
            // folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            var saved = _items.Select(p => new SavedPeriod { Type = p.Type, Value = p.Value }).ToArray();
            File.WriteAllText(_filePath, JsonSerializer.Serialize(saved));
        }

        /// <summary>
        /// Serialized form of one period: its type, written as the enum's number, and its value.
        /// </summary>
        private sealed class SavedPeriod
        {
            public ChartFramePeriodType Type { get; set; }

            public int Value { get; set; }
        }
    }
}
