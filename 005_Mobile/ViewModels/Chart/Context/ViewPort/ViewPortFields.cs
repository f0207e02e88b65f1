/*
 * Bit flags naming which view port values changed in one update.
 */
using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    [Flags]
    public enum ViewPortFields
    {
        None = 0,
        XCoordinate = 1,
        Width = 2,
        RecordCount = 4
    }
}
