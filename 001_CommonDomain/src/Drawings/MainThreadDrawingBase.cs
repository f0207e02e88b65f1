/*
 * Base for live drawings that wrap a memento. Identity and symbol are read straight from the
 * memento, and every style setter writes through to it. Selection and point changes each have a
 * main-thread event and a UI-thread event, and callers choose the method that matches where the
 * change began. Subclasses keep their own points and call RaisePointsUpdatedFromMainThread when
 * those change.
 */
using System;
using Common.Domain.Drawings.Selection;
using Common.Domain.Persistence.Drawings;
using Core.Framework.Extension.Extensions;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Base for saved drawings: style and lock are read from and written to the memento, and each
    /// change raises SettingsChanged.
    /// </summary>
    public abstract class MainThreadDrawingBase<TMemento> : IMainThreadDrawing where TMemento : DrawingMemento
    {
        protected MainThreadDrawingBase(TMemento memento, string originalDrawingId)
        {
            Memento = memento;
            OriginalDrawingId = originalDrawingId;
        }

        /// <summary>
        /// The same memento object given to the constructor. Subclasses read and write it directly,
        /// so their changes are visible to anything else holding it.
        /// </summary>
        protected TMemento Memento { get; }

        public abstract DrawingType DrawingType { get; }

        public string InstanceId => Memento.InstanceId;

        /// <summary>
        /// Set at construction and changed afterwards only by NullifyOriginalDrawingId, which
        /// clears it.
        /// </summary>
        public string OriginalDrawingId { get; private set; }

        public string SymbolName => Memento.SymbolName;

        /// <summary>
        /// Starts as SelectedShape.Nothing, so a new drawing has no part selected.
        /// </summary>
        public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;

        public int LineDash
        {
            get => Memento.LineDash;
            set
            {
                // An equal value returns early, so repeated sets raise no SettingsChanged;
                // LineWidth, Color and IsLocked follow the same pattern.
                if (Memento.LineDash == value)
                    return;
                Memento.LineDash = value;
                RaiseSettingsChanged();
            }
        }

        public int LineWidth
        {
            get => Memento.LineWidth;
            set
            {
                if (Memento.LineWidth == value)
                    return;
                Memento.LineWidth = value;
                RaiseSettingsChanged();
            }
        }

        public Color Color
        {
            get => Memento.Color;
            set
            {
                if (Memento.Color == value)
                    return;
                Memento.Color = value;
                RaiseSettingsChanged();
            }
        }

        public bool IsLocked
        {
            get => Memento.IsLocked;
            set
            {
                if (Memento.IsLocked == value)
                    return;
                Memento.IsLocked = value;
                RaiseSettingsChanged();
            }
        }

        public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;

        public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;

        public event Action<IMainThreadDrawing> SettingsChanged;

        public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;

        public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

        public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
        {
            // Main-thread sets skip an equal shape; the static Equals also copes with a null on
            // either side.
            if (Equals(SelectedShape, selectedShape))
                return;
            SelectedShape = selectedShape;
            SelectedShapeChangedFromMainThread.Raise(this);
        }

        public void SetSelectedShapeFromUiThread(SelectedShape selectedShape)
        {
            // Unlike the main-thread version, this always assigns and raises, even when the shape
            // is unchanged.
            SelectedShape = selectedShape;
            SelectedShapeUpdatedFromUiThread.Raise(this);
        }

        public void NullifyOriginalDrawingId()
        {
            OriginalDrawingId = null;
        }

        public void RaisePointsUpdatedFromUIThread()
        {
            PointsUpdatedFromUiThread.Raise(this);
        }

        public void RaisePointsUpdatedFromMainThread()
        {
            PointsUpdatedFromMainThread.Raise(this);
        }

        /// <summary>
        /// Protected so subclasses can report their own setting changes through the same event.
        /// </summary>
        protected void RaiseSettingsChanged()
        {
            SettingsChanged.Raise(this);
        }
    }
}
