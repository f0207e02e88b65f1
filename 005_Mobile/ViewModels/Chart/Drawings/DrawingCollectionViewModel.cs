/*
 * Keeps a flat list of drawing rows in step with the drawing repository. The constructor
 * subscribes Fill to Items.Changed and fills once. Fill recreates one DrawingViewModel per
 * drawing, with its title and setting rows, and keeps the expanded state of drawings it showed
 * before. Rebuild then flattens them into the adapter: each drawing, followed by its setting rows
 * when expanded. It also sets the scroll target. Removal goes only through the repository, so the
 * list changes again through Fill. Dispose detaches from the repository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// The list of the chart drawings (prototypes being placed are left out), each expanding to its colour, width,
    /// dash and, for a horizontal line, price. A change of a setting is applied to the drawing at once; removing a
    /// drawing removes it from the chart. The list follows the drawings while the screen is open.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(DrawingCollectionViewModel))]
    public sealed class DrawingCollectionViewModel : ViewModelBase, IDrawingCollectionViewModel, IDisposable
    {
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IColorSelectionService _colorSelectionService;
        private readonly IChartColorsViewModel _colors;
        private readonly ISymbolQuoteSource _quoteSource;
        /// <summary>
        /// Flat observable list the view binds to; it mixes drawing rows and setting-row objects in
        /// display order.
        /// </summary>
        private readonly Adapter _adapter = new Adapter();
        /// <summary>
        /// One row view model per shown drawing, in repository order; Rebuild derives the adapter
        /// from it.
        /// </summary>
        private readonly List<DrawingViewModel> _drawings = new List<DrawingViewModel>();
        /// <summary>
        /// Adapter index of the last expanded drawing, or null when none is expanded.
        /// </summary>
        private int? _indexToScroll;

        public DrawingCollectionViewModel(IMainThreadDrawingRepository repository, IColorSelectionService colorSelectionService,
                                          IColorConfigurationProvider colorConfigurationProvider, IApplicationThemeForUIThreadProvider themeProvider,
                                          ISymbolQuoteSource quoteSource)
        {
            _quoteSource = quoteSource;
            _repository = repository;
            _colorSelectionService = colorSelectionService;
            _colors = new ChartColorsViewModel(colorConfigurationProvider, themeProvider.Theme);
            // Subscribes before the first fill, so later repository changes are followed from the
            // start.
            _repository.Items.Changed += Fill;
            Fill();
        }

        public string AnalyticScreenId => "Chart drawings";

        public IExpandableCollectionAdapter DrawingCollection => _adapter;

        public int? IndexToScroll
        {
            get => _indexToScroll;
            private set => SetProperty(ref _indexToScroll, value);
        }

        public bool IsEmpty => _drawings.Count == 0;

        public void Dispose()
        {
            _repository.Items.Changed -= Fill;
            Clear();
        }

        private void Fill()
        {
            // Expanded state is keyed by the drawing object, so it survives the refill; it must be
            // taken before Clear empties the list.
            var expanded = _drawings.Where(d => d.IsExpanded).Select(d => d.Drawing).ToHashSet();
            Clear();
            foreach (var drawing in _repository.Items.Where(d => !(d is IMainThreadDrawingPrototype)).ToArray())
            {
                // Setting rows are created anew on every fill, each bound to the current drawing's
                // values.
                var viewModel = new DrawingViewModel(drawing, GetTitle(drawing), CreateParameters(drawing), Remove)
                {
                    IsExpanded = expanded.Contains(drawing)
                };
                // Expanding or collapsing one drawing rebuilds the whole adapter.
                viewModel.IsExpandedChanged += Rebuild;
                _drawings.Add(viewModel);
            }

            Rebuild();
            RaisePropertyChanged(nameof(IsEmpty));
        }

        private void Clear()
        {
            foreach (var viewModel in _drawings)
            {
                // Detaches discarded row view models so they no longer trigger Rebuild.
                viewModel.IsExpandedChanged -= Rebuild;
            }

            _drawings.Clear();
        }

        private void Rebuild()
        {
            // Full rebuild: with A collapsed and B expanded with three settings, the list is A, B,
            // colour, width, dash.
            _adapter.Clear();
            foreach (var drawing in _drawings)
            {
                _adapter.Add(drawing);
                if (drawing.IsExpanded)
                {
                    foreach (var parameter in drawing.Parameters)
                    {
                        _adapter.Add(parameter);
                    }
                }
            }

            var lastExpanded = _drawings.LastOrDefault(d => d.IsExpanded);
            // In that example the target is B's index 1; with nothing expanded it is null.
            IndexToScroll = lastExpanded == null ? (int?)null : _adapter.IndexOf(lastExpanded);
        }

        private void Remove(DrawingViewModel viewModel)
        {
            // The local rows are not touched here; they are rebuilt when the repository raises
            // Items.Changed.
            _repository.Remove(viewModel.Drawing);
        }

        private IReadOnlyList<object> CreateParameters(IMainThreadDrawing drawing)
        {
            return new DrawingSettingRows(drawing, _colors, _colorSelectionService, _quoteSource).All;
        }

        private static string GetTitle(IMainThreadDrawing drawing)
        {
            string name;
            switch (drawing.DrawingType)
            {
                case DrawingType.HorizontalLine: name = MobileStrings.DrawingType_HorizontalLine; break;
                case DrawingType.VerticalLine: name = MobileStrings.DrawingType_VerticalLine; break;
                case DrawingType.TrendLine: name = MobileStrings.DrawingType_TrendLine; break;
                case DrawingType.Ray: name = MobileStrings.DrawingType_Ray; break;
                case DrawingType.ArrowLine: name = MobileStrings.DrawingType_ArrowLine; break;
                case DrawingType.FibonacciRetracement: name = MobileStrings.DrawingType_FibonacciRetracement; break;
                case DrawingType.Rectangle: name = MobileStrings.DrawingType_Rectangle; break;
                case DrawingType.Triangle: name = MobileStrings.DrawingType_Triangle; break;
                // Any type not listed above, not only the channel, gets the channel's name.
                default: name = MobileStrings.DrawingType_EquidistantPriceChannel; break;
            }

            // The symbol name is appended after a middle dot when the drawing has one.
            return string.IsNullOrEmpty(drawing.SymbolName) ? name : name + " · " + drawing.SymbolName;
        }

        /// <summary>
        /// Adds no members; it only gives the observable collection the adapter interface the view
        /// expects.
        /// </summary>
        private sealed class Adapter : ObservableCollection<object>, IExpandableCollectionAdapter
        {
        }
    }
}
