/*
 * Lays out toolbar item view models in one horizontal LinearLayout, with the ItemsControl base
 * asking for one child view per item. Menu view models become ToolbarMenuButtonView instances and
 * every other item becomes an IconButtonView; each gets its view model as DataContext.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls;

[Register("mirinex.HorizontalIconButtonsView")]
public class HorizontalIconButtonsView : ItemsControl<IToolbarItemViewModel>
{
    public HorizontalIconButtonsView(Context context, IAttributeSet? attrs) : base(context, attrs)
    {
    }

    protected override ViewGroup CreateItemsPanel()
    {
        return new LinearLayout(Context)
        {
            Orientation = Orientation.Horizontal
        };
    }

    protected override View CreateViewByViewModel(IToolbarItemViewModel viewModel)
    {
        if (TryGetMenuButton(viewModel, out var menuButtonView))
        {
            return menuButtonView;
        }

        return new IconButtonView(Context)
        {
            DataContext = viewModel
        };
    }

    /// <summary>
    /// Returns false with a null view for any item that is not a menu view model, so the caller
    /// falls through to the icon button path.
    /// </summary>
    bool TryGetMenuButton(IToolbarItemViewModel viewModel, out View view)
    {
        if (viewModel is not IToolbarMenuViewModel menuViewModel)
        {
            view = null;
            return false;
        }

        view = new ToolbarMenuButtonView(Context)
        {
            DataContext = menuViewModel
        };

        return true;
    }
}
