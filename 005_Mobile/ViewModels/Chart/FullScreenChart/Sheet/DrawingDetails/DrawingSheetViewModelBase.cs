/*
 * Base of the drawing sheets. Setting Drawing rebuilds the list of buttons through the subclass's
 * CreateParameters and subscribes to the drawing's settings and points events, which refresh every
 * button. At most one button is selected at a time: the selected one has IsSelected set, and a tap
 * on it clears the selection. Dispose drops the subscription to the current drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// A sheet of the drawing worked on: a row of buttons, of which the one tapped is selected and shows its setting rows;
    /// the buttons follow the drawing's settings as they change.
    /// </summary>
    public abstract class DrawingSheetViewModelBase : ViewModelBase, IDisposable
    {
        private IMainThreadDrawing _drawing;
        /// <summary>
        /// Starts empty, so Parameters never returns null, even before a drawing is set.
        /// </summary>
        private IReadOnlyList<DrawingSheetParameterViewModel> _parameters = Array.Empty<DrawingSheetParameterViewModel>();
        private DrawingSheetParameterViewModel _selectedParameter;

        protected DrawingSheetViewModelBase(IChartColorsViewModel colorsViewModel)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IMainThreadDrawing Drawing
        {
            get => _drawing;
            set
            {
                // Setting the same drawing again keeps the current buttons and selection.
                if (_drawing == value)
                {
                    return;
                }

                // Must run before _drawing changes, since it detaches from the drawing held in
                // that field.
                Unsubscribe();
                _drawing = value;
                // Cleared before the rebuild, so a subclass that picks a button inside
                // CreateParameters keeps its pick.
                SelectedParameter = null;
                _parameters = value != null ? CreateParameters(value).ToArray() : Array.Empty<DrawingSheetParameterViewModel>();
                RaisePropertyChanged(nameof(Parameters));
                if (value != null)
                {
                    value.SettingsChanged += OnDrawingChanged;
                    value.PointsUpdatedFromMainThread += OnDrawingChanged;
                }
            }
        }

        public IEnumerable<IDrawingParametersSheetParameterViewModel> Parameters => _parameters;

        public IDrawingParametersSheetParameterViewModel SelectedParameter
        {
            get => _selectedParameter;
            protected set
            {
                if (_selectedParameter != null)
                {
                    _selectedParameter.IsSelected = false;
                }

                // The value is cast to the concrete button type, which is what the shown
                // subclasses and Tap pass, besides null.
                SetProperty(ref _selectedParameter, (DrawingSheetParameterViewModel)value);
                if (_selectedParameter != null)
                {
                    _selectedParameter.IsSelected = true;
                }
            }
        }

        public void Dispose()
        {
            Unsubscribe();
        }

        protected abstract IEnumerable<DrawingSheetParameterViewModel> CreateParameters(IMainThreadDrawing drawing);

        /// <summary>A tap selects the button, or lets the selected one go.</summary>
        protected void Tap(DrawingSheetParameterViewModel parameter)
        {
            // For example, tapping the selected colour button leaves nothing selected; tapping the
            // thickness button afterwards selects it.
            SelectedParameter = parameter == _selectedParameter ? null : parameter;
        }

        private void Unsubscribe()
        {
            if (_drawing != null)
            {
                _drawing.SettingsChanged -= OnDrawingChanged;
                _drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
            }
        }

        private void OnDrawingChanged(IMainThreadDrawing drawing)
        {
            foreach (var parameter in _parameters)
            {
                parameter.Refresh();
            }
        }
    }
}
