/*
 * Describes a chart grid area that has a size and exposes an edge effect, an Android context and a
 * touch event.
 */
namespace Mobile.Droid.miriNex.Views.Chart;

using System;
using Android.Content;
using Android.Views;
using Mobile.ViewModels.Base.MvcAbstractions;

public interface IGridArea : IViewWithSize, IView
{
    ChartEdgeEffect EdgeEffect { get; }
    Context Context { get; }

    event EventHandler<View.TouchEventArgs> Touch;
}
