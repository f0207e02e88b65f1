/*
 * Lists every public, non-indexed boolean property declared on IDroidBuildConfiguration or on any
 * interface it extends. Each property becomes a name with the value read from the given
 * configuration, and the list is sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Flags
{
    /// <summary>
    /// Every on/off setting of this build (shared and Android-only), by name.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(AllFlagsViewModel))]
    public sealed class AllFlagsViewModel : ViewModelBase, INavigatableViewModel
    {
        public AllFlagsViewModel(IDroidBuildConfiguration configuration)
        {
            // GetProperties on an interface returns only the members that interface declares, not
            // inherited ones, so the extended interfaces are added explicitly. When two interfaces
            // declare the same name, the group keeps the first one. The ordinal sort puts "B"
            // before "a".
            Items = new[] { typeof(IDroidBuildConfiguration) }
                .Concat(typeof(IDroidBuildConfiguration).GetInterfaces())
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                .Where(p => p.PropertyType == typeof(bool) && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .Select(g => new FlagViewModel(g.Key, (bool)g.First().GetValue(configuration)))
                .OrderBy(f => f.Name, StringComparer.Ordinal)
                .ToList();
        }

        public string AnalyticScreenId => "AllFlags";

        public IReadOnlyList<FlagViewModel> Items { get; }
    }
}
