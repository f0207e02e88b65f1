/*
 * Gives the header row at position 0 and the footer row just past the last item a span size of 2,
 * and every other row 1.
 */
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

public class DoubleSpanSizeForHeaderAndFooterLookup : GridLayoutManager.SpanSizeLookup
{
    private const int HeaderPosition = 0;
    private readonly DecoratedRecyclerView _decoratedRecyclerView;

    /// <summary>
    /// Recomputed on each call so it follows the current item count; for example, 5 items put the
    /// header at 0, the items at 1–5 and the footer at 6.
    /// </summary>
    private int FooterPosition => _decoratedRecyclerView.ItemsSource.NotNull().GetCount() + 1;

    public DoubleSpanSizeForHeaderAndFooterLookup(DecoratedRecyclerView decoratedRecyclerView)
    {
        _decoratedRecyclerView = decoratedRecyclerView;
    }

    public override int GetSpanSize(int position)
    {
        if (position == HeaderPosition)
        {
            return 2;
        }

        if (position == FooterPosition)
        {
            return 2;
        }

        return 1;
    }
}
