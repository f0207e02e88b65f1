using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;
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
        private static readonly Color[] Swatches =
        {
            Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 0, 0, 0), Color.FromArgb(255, 234, 67, 53), Color.FromArgb(255, 251, 188, 5),
            Color.FromArgb(255, 52, 168, 83), Color.FromArgb(255, 66, 133, 244), Color.FromArgb(255, 156, 39, 176), Color.FromArgb(255, 255, 109, 0)
        };

        private readonly IMainThreadDrawingRepository _repository;
        private readonly IColorSelectionService _colorSelectionService;
        private readonly IChartColorsViewModel _colors;
        private readonly Adapter _adapter = new Adapter();
        private readonly List<DrawingViewModel> _drawings = new List<DrawingViewModel>();
        private int? _indexToScroll;

        public DrawingCollectionViewModel(IMainThreadDrawingRepository repository, IColorSelectionService colorSelectionService,
                                          IColorConfigurationProvider colorConfigurationProvider, IApplicationThemeForUIThreadProvider themeProvider)
        {
            _repository = repository;
            _colorSelectionService = colorSelectionService;
            _colors = new ChartColorsViewModel(colorConfigurationProvider, themeProvider.Theme);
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
            var expanded = _drawings.Where(d => d.IsExpanded).Select(d => d.Drawing).ToHashSet();
            Clear();
            foreach (var drawing in _repository.Items.Where(d => !(d is IMainThreadDrawingPrototype)).ToArray())
            {
                var viewModel = new DrawingViewModel(drawing, GetTitle(drawing), CreateParameters(drawing), Remove)
                {
                    IsExpanded = expanded.Contains(drawing)
                };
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
                viewModel.IsExpandedChanged -= Rebuild;
            }

            _drawings.Clear();
        }

        private void Rebuild()
        {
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
            IndexToScroll = lastExpanded == null ? (int?)null : _adapter.IndexOf(lastExpanded);
        }

        private void Remove(DrawingViewModel viewModel)
        {
            _repository.Remove(viewModel.Drawing);
        }

        private IReadOnlyList<object> CreateParameters(IMainThreadDrawing drawing)
        {
            var color = new ColorRowParameterViewModel(MobileStrings.Color, _colors, drawing.Color, Swatches, _colorSelectionService);
            var width = new DrawingNumberParameterViewModel<int>(MobileStrings.DrawingSetting_Width, _colors, Math.Max(1, drawing.LineWidth), 1, 5, 1);
            var dashed = new SwitchBooleanParameterViewModel(MobileStrings.DrawingSetting_Dashed, _colors, drawing.LineDash > 0);
            color.PropertyChanged += (s, e) => Apply(e, nameof(ColorRowParameterViewModel.Color), () => drawing.Color = color.Color);
            width.PropertyChanged += (s, e) => Apply(e, nameof(width.Value), () => drawing.LineWidth = width.Value);
            dashed.PropertyChanged += (s, e) => Apply(e, nameof(dashed.Value), () => drawing.LineDash = dashed.Value ? 4 : 0);
            var parameters = new List<object> { color, width, dashed };
            if (drawing is IHorizontalLine horizontalLine)
            {
                var price = new PriceParameterViewModel(MobileStrings.Price, _colors, (decimal)(horizontalLine.Price ?? 0), 0.00001m, 5);
                price.PropertyChanged += (s, e) => Apply(e, nameof(price.Value), () => horizontalLine.Price = (double)price.Value);
                parameters.Add(price);
            }

            return parameters;
        }

        private static void Apply(PropertyChangedEventArgs e, string propertyName, Action apply)
        {
            if (e.PropertyName == propertyName)
            {
                apply();
            }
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
                default: name = MobileStrings.DrawingType_EquidistantPriceChannel; break;
            }

            return string.IsNullOrEmpty(drawing.SymbolName) ? name : name + " · " + drawing.SymbolName;
        }

        private sealed class Adapter : ObservableCollection<object>, IExpandableCollectionAdapter
        {
        }
    }
}
