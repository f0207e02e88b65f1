using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.HorizontalLine;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The tools of the drawing the chart works on: the drawing last added to the chart's symbol (from the drawings sheet,
    /// or as a duplicate), or the one selected on the chart. While there is one the panel shows; once it is removed or
    /// none is selected the main tools come back. A horizontal
    /// line's price is where a price alert is created, and its long tap opens the symbol's price alerts.
    /// </summary>
    public sealed class ChartDrawingToolsPanelViewModel : ViewModelBase, IChartDrawingToolsPanelViewModel, IDisposable
    {
        private readonly ChartSheetViewModel _sheets;
        private readonly IMainThreadDrawingRepository _drawings;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly string _symbolName;
        private readonly Action<bool> _show;
        private readonly HashSet<IMainThreadDrawing> _known;
        private readonly MobileCommand _createPriceAlertCommand;
        private IMainThreadDrawing _drawing;

        public ChartDrawingToolsPanelViewModel(IChartColorsViewModel colorsViewModel, ChartSheetViewModel sheets, IMainThreadDrawingRepository drawings,
                                               IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher, string symbolName,
                                               IFactory<ChartPriceAlertsViewModel> priceAlertsFactory, INavigationService navigationService,
                                               Action<bool> show)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _sheets = sheets;
            _drawings = drawings;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _symbolName = symbolName;
            _show = show;
            _known = _drawings.Items.ToHashSet();

            RotateCounterclockwiseCommand = new MobileCommand(() => Rotate(RotationDirection.CounterClockwise));
            RotateClockwiseCommand = new MobileCommand(() => Rotate(RotationDirection.Clockwise));
            DuplicateCommand = new MobileCommand(() => OnMainThread(drawing => _drawings.DuplicateDrawing(_symbolName, drawing.InstanceId)));
            EditCommand = new MobileCommand(() =>
            {
                _sheets.Hide();
                navigationService.Navigate<DrawingCollectionViewModel>();
            });
            OpenDrawingEditorSheetCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.DrawingDetails));
            _createPriceAlertCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.CreatePriceAlert), () => _drawing is IHorizontalLine);
            OpenPriceAlertScreenCommand = new MobileCommand(() =>
            {
                _sheets.Hide();
                navigationService.Navigate(() =>
                {
                    ChartPriceAlertsViewModel priceAlerts = priceAlertsFactory.Create();
                    priceAlerts.SymbolName = _symbolName;
                    return priceAlerts;
                });
            });
            ToggleLockCommand = new MobileCommand(() =>
            {
                if (_drawing != null)
                {
                    _drawing.IsLocked = !_drawing.IsLocked;
                    RaisePropertyChanged(nameof(IsLocked));
                }
            });
            OpenDrawingCoordinatesSheetCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.DrawingCoordinates));
            RemoveCommand = new MobileCommand(() => OnMainThread(drawing => _drawings.Remove(drawing)));

            _drawings.Items.Changed += OnDrawingsChanged;
            _sheets.PropertyChanged += OnSheetsChanged;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>The drawing worked on; null while there is none.</summary>
        public IMainThreadDrawing Drawing => _drawing;

        public bool CanRotate => _drawing is IMainThreadFibonacciRetracement;

        public bool IsLocked => _drawing?.IsLocked ?? false;

        public bool IsDrawingCoordinatesSheetOpen => _sheets.SelectedSheet == ChartSheetKind.DrawingCoordinates;

        public bool IsDrawingEditorSheetOpen => _sheets.SelectedSheet == ChartSheetKind.DrawingDetails;

        public bool IsPriceAlertCreationSheetOpened => _sheets.SelectedSheet == ChartSheetKind.CreatePriceAlert;

        public IMobileCommand RotateCounterclockwiseCommand { get; }

        public IMobileCommand RotateClockwiseCommand { get; }

        public IMobileCommand DuplicateCommand { get; }

        public IMobileCommand EditCommand { get; }

        public IMobileCommand OpenDrawingEditorSheetCommand { get; }

        public IMobileCommand CreatePriceAlertCommand => _createPriceAlertCommand;

        public IMobileCommand OpenPriceAlertScreenCommand { get; }

        public IMobileCommand ToggleLockCommand { get; }

        public IMobileCommand OpenDrawingCoordinatesSheetCommand { get; }

        public IMobileCommand RemoveCommand { get; }

        public void Dispose()
        {
            _drawings.Items.Changed -= OnDrawingsChanged;
            _sheets.PropertyChanged -= OnSheetsChanged;
        }

        private void Rotate(RotationDirection direction)
        {
            OnMainThread(drawing => (drawing as IMainThreadFibonacciRetracement)?.Rotate(direction));
        }

        /// <summary>The drawings are kept on the main thread, so they are changed there.</summary>
        private void OnMainThread(Action<IMainThreadDrawing> change)
        {
            IMainThreadDrawing drawing = _drawing;
            if (drawing != null)
            {
                _mainThreadDispatcher.ExecuteAsync(() => change(drawing));
            }
        }

        /// <summary>Runs on the main thread: a drawing new to the symbol is the one worked on; the one worked on, once gone, is none.</summary>
        private void OnDrawingsChanged()
        {
            IMainThreadDrawing[] items = _drawings.Items.ToArray();
            IMainThreadDrawing added = items.LastOrDefault(d => d.SymbolName == _symbolName && !_known.Contains(d));
            _known.Clear();
            _known.UnionWith(items);
            IMainThreadDrawing current = _drawing;
            if (added != null || (current != null && !_known.Contains(current)))
            {
                // Taken at once, so the next change (a prototype removed as its drawing is made) does not unselect the drawing.
                _drawing = added;
                _uiThreadDispatcher.ExecuteAsync(() => Select(added));
            }
        }

        /// <summary>Runs on the UI thread: works on the drawing, or on none.</summary>
        public void Select(IMainThreadDrawing drawing)
        {
            _drawing = drawing;
            RaisePropertyChanged(nameof(Drawing));
            RaisePropertyChanged(nameof(CanRotate));
            RaisePropertyChanged(nameof(IsLocked));
            _createPriceAlertCommand.RaiseCanExecuteChanged();
            _show(drawing != null);
        }

        private void OnSheetsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChartSheetViewModel.SelectedSheet))
            {
                RaisePropertyChanged(nameof(IsDrawingCoordinatesSheetOpen));
                RaisePropertyChanged(nameof(IsDrawingEditorSheetOpen));
                RaisePropertyChanged(nameof(IsPriceAlertCreationSheetOpened));
            }
        }
    }
}
