/*
 * Builds, once at construction, a list of features from the non-dynamic assemblies loaded now.
 * Every type marked with the export attribute is grouped by the feature named on it, and types
 * without a feature are left out. Features and type names are both sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.Features
{
    /// <summary>
    /// The features whose exported classes are in the assemblies loaded now.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(LoadedFeatureMonitorViewModel))]
    public sealed class LoadedFeatureMonitorViewModel : ViewModelBase, ILoadedFeatureMonitorViewModel
    {
        public LoadedFeatureMonitorViewModel()
        {
            Items = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(ExportedTypes)
                .Select(t => (Type: t, t.GetCustomAttribute<ExportAttribute>().Feature))
                .Where(e => !string.IsNullOrEmpty(e.Feature))
                .GroupBy(e => e.Feature)
                .OrderBy(g => g.Key)
                .Select(g => new LoadedFeatureViewModel(g.Key, g.Select(e => e.Type.Name).OrderBy(n => n).ToList()))
                .ToList();
        }

        public string AnalyticScreenId => "LoadedFeatureMonitor";

        public IReadOnlyList<LoadedFeatureViewModel> Items { get; }

        private static IEnumerable<Type> ExportedTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // When some types fail to load, the ones that did load are still listed; the
                // failed ones come back as null and are dropped.
                types = e.Types.Where(t => t != null).ToArray();
            }

            // Inherited attributes are not counted, so a subclass appears only with its own
            // export.
            return types.Where(t => t.IsDefined(typeof(ExportAttribute), false));
        }
    }
}
