/*
 * Base for measure tabs. The constructor passes every recorded measure through the subclass's
 * Select and turns each one that survives into a row through the navigator, fixing the list once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs
{
    /// <summary>
    /// A tab listing the start-up measures that pass its filter.
    /// </summary>
    public abstract class StartupPerformanceMeasuresTabViewModelBase : ViewModelBase
    {
        protected StartupPerformanceMeasuresTabViewModelBase(PerformanceMeasureNavigator navigator, string title)
        {
            Title = title;
            // Select runs here, before any derived constructor body, so overrides must not depend
            // on state the derived class sets. ToList builds the rows once.
            ContainerMeasures = Select(PerformanceMeasures.All).Select(navigator.CreateRow).ToList();
        }

        public string Title { get; }

        public IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }

        protected abstract IEnumerable<PerformanceMeasure> Select(IEnumerable<PerformanceMeasure> measures);

        protected static bool NameHasAny(PerformanceMeasure measure, params string[] words)
        {
            // Case-insensitive substring test, so "View" also matches "Preview". A null name gives
            // a null comparison, which is false, so a nameless measure matches nothing.
            return words.Any(w => measure.Name?.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
