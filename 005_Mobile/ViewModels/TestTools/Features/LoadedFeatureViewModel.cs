using System.Collections.Generic;
using System.Globalization;

namespace Mobile.ViewModels.TestTools.Features
{
    /// <summary>
    /// One feature of the loaded assemblies and the classes exported for it.
    /// </summary>
    public sealed class LoadedFeatureViewModel
    {
        public LoadedFeatureViewModel(string name, IReadOnlyList<string> typeNames)
        {
            Name = name;
            TypeNames = typeNames;
        }

        public string Name { get; }

        public IReadOnlyList<string> TypeNames { get; }

        public int ExportCount => TypeNames.Count;

        public string ExportCountText => ExportCount.ToString(CultureInfo.InvariantCulture);
    }
}
