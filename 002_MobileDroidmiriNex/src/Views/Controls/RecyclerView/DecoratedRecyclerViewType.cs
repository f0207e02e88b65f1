/*
 * Gives header, footer and item rows negative view type values; no member takes -3.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

public enum DecoratedRecyclerViewType
{
    Header = -1,
    Footer = -2,
    Item = -4
}
