/*
 * Says whether a history column's content aligns to its start or its end.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History;

public enum ColumnContentGravity
{
    Start,
    End
}
