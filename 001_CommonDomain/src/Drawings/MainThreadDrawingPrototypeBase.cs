/*
 * Abstract base for drawing prototypes that live on the main thread. It keeps the style settings
 * (dash, width, color, lock) in its own fields, and every setter raises SettingsChanged even when
 * the value is unchanged. There are two ways to set the selected shape: the main-thread path
 * notifies only on a real change, and the UI-thread path always notifies. It stores no points of
 * its own; the point events fire only when a caller invokes the matching Raise method.
 * OriginalDrawingId is fixed at null.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Drawings.Selection;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Drawings
{
    public abstract class MainThreadDrawingPrototypeBase : IMainThreadDrawing, IMainThreadDrawingPrototype
    {
        public abstract DrawingType DrawingType { get; }

        public string InstanceId { get; }
        public string OriginalDrawingId => null;
        public string SymbolName { get; }
        /// <summary>
        /// Starts unselected; only the two SetSelectedShape methods change it.
        /// </summary>
        public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;
        private int _lineDash;
        private int _lineWidth;
        private Color _color;
        private bool _isLocked;

        protected MainThreadDrawingPrototypeBase(string symbolName, string instanceId)
        {
            InstanceId = instanceId;
            SymbolName = symbolName;

            // A new prototype is one pixel wide in the chart's default drawing color, with dash 0
            // and unlocked.
            _lineWidth = 1;
            _color = ChartConstants.DefaultDrawingColor;
        }

        public int LineDash
        {
            get => _lineDash;
            
            set 
            {
                _lineDash = value;
                // Raised even if the value is unchanged, so a listener may be notified for no real
                // change.
                SettingsChanged.Raise(this);
            }
        }

        public int LineWidth
        {
            get => _lineWidth;
            
            set
            {
                _lineWidth = value;
                SettingsChanged.Raise(this);
            }
        }
        
        public Color Color
        {
            get => _color;
            
            set
            {
                _color = value;
                SettingsChanged.Raise(this);
            }
        }
        
        public bool IsLocked
        {
            get => _isLocked;
            
            set
            {
                _isLocked = value;
                SettingsChanged.Raise(this);
            }
        }

        public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
        {
            // Returns early when the new shape equals the current one, so repeating a main-thread
            // selection notifies no one.
            if (SelectedShape == selectedShape) return;
            
            SelectedShape = selectedShape;
            SelectedShapeChangedFromMainThread.Raise(this);
        }
        
        public void SetSelectedShapeFromUiThread(SelectedShape selectedShape)
        {
            // Unlike the main-thread path, this stores and raises even when the shape is
            // unchanged.
            SelectedShape = selectedShape;
            SelectedShapeUpdatedFromUiThread.Raise(this);
        }
        
        /// <summary>
        /// Nothing to clear, because OriginalDrawingId always returns null here.
        /// </summary>
        public void NullifyOriginalDrawingId()
        {
        }

        public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;
        public event Action<IMainThreadDrawing> SettingsChanged;
        public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
        public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

        /// <summary>
        /// Lets the owner of the points announce a change, since this class holds no points to
        /// watch.
        /// </summary>
        public void RaisePointsUpdatedFromUIThread()
        {
            PointsUpdatedFromUiThread.Raise(this);
        }

        public void RaisePointsUpdatedFromMainThread()
        {
            PointsUpdatedFromMainThread.Raise(this);
        }
    }
}
