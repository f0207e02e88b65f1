/*
 * Persists AllDrawingsMemento as JSON. The constructor picks the file path and loads saved
 * drawings; RequestSettingsSave starts a one-shot timer again, and the timer calls Save on a pool
 * thread. Each drawing is stored with its DrawingType so Load can rebuild the right memento class.
 * Every read or change of the Drawings list here happens under a lock on the memento itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading;
using Common.Domain.Application;
using Common.Domain.Drawings;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Persistence.Drawings
{
    /// <summary>
    /// Keeps the drawings in a file in the settings folder: loads them into the shared memento
    /// when made, and writes them two seconds after the last save request.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartPersistencePeriodicSaveService))]
    public sealed class ChartPersistencePeriodicSaveService : IChartPersistencePeriodicSaveService, IDisposable
    {
        private const string FileName = "drawings.json";
        private static readonly TimeSpan _saveDelay = TimeSpan.FromSeconds(2);
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { Converters = { new ColorJsonConverter() } };
        private readonly AllDrawingsMemento _memento;
        private readonly IDrawingMementoFactory _mementoFactory;
        private readonly string _filePath;
        private readonly Timer _timer;

        public ChartPersistencePeriodicSaveService(AllDrawingsMemento memento, IDrawingMementoFactory mementoFactory, IComponentContext componentContext)
        {
            _memento = memento;
            _mementoFactory = mementoFactory;
            // Without a settings folder service in the container, the file goes under a fixed
            // folder in local application data.
            string folder = componentContext.TryResolve(out IApplicationSettingsFolderPathService paths)
                ? paths.GetSettingsDirectory()
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "miriNex");
            _filePath = Path.Combine(folder, FileName);
            // Created stopped, it fires only after RequestSettingsSave gives it a due time.
            _timer = new Timer(_ => Save(), null, Timeout.Infinite, Timeout.Infinite);
            Load();
        }

        public void RequestSettingsSave()
        {
            // Each call resets the countdown, so requests at 0 s and 1.5 s give one save at 3.5 s.
            _timer.Change(_saveDelay, Timeout.InfiniteTimeSpan);
        }

        public void Save()
        {
            var entries = new List<SavedDrawing>();
            lock (_memento)
            {
                foreach (DrawingMemento drawing in _memento.Drawings)
                    entries.Add(new SavedDrawing { Type = drawing.Type, Memento = JsonSerializer.SerializeToElement(drawing, drawing.GetType(), _options) });
            }

            // The folder may not exist before the first save.
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            File.WriteAllText(_filePath, JsonSerializer.Serialize(entries, _options));
        }

        private void Load()
        {
            if (!File.Exists(_filePath))
                return;
            List<SavedDrawing> entries;
            try
            {
                // Malformed JSON leaves the drawings unloaded instead of failing construction; a
                // file holding null is treated as empty.
                entries = JsonSerializer.Deserialize<List<SavedDrawing>>(File.ReadAllText(_filePath), _options);
            }
            catch (JsonException)
            {
                return;
            }

            lock (_memento)
            {
                foreach (SavedDrawing entry in entries ?? new List<SavedDrawing>())
                {
                    // The factory's new instance only supplies the concrete type to deserialize
                    // into; the memento's own Type property has no setter and is not read back.
                    Type type = _mementoFactory.Create(entry.Type).GetType();
                    if (entry.Memento.Deserialize(type, _options) is DrawingMemento drawing)
                        _memento.Drawings.Add(drawing);
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private sealed class SavedDrawing
        {
            public DrawingType Type { get; set; }

            public JsonElement Memento { get; set; }
        }
    }
}
