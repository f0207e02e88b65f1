/*
 * An MvxAdapter for the toolbar menu popup that exposes only the visible items of ItemsSource.
 * Count, GetPosition and GetRawItem all work on the filtered VisibleItems sequence, so adapter
 * positions skip hidden items. Rows for the item template come from the creator set through
 * SetDropdownItemViewCreator. Each of those rows gets a click handler that raises ItemClicked and
 * then executes the clicked item's command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls;

public class ToolbarMenuPopupViewAdapter : MvxAdapter
{
    Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, ToolbarMenuItemView>? _dropdownItemViewCreator;
    public ToolbarMenuPopupViewAdapter(Context context) : base(
        context,
        new MvxAndroidBindingContext(
            new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)))
    )
    {
    }

    protected ToolbarMenuPopupViewAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
        transfer)
    {
    }

    public event Action? ItemClicked;

    protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent,
        int templateId)
    {
        // The base MvxAdapter view is used when the template differs or no creator is set, and
        // also for hidden items, which then get no click handler.
        if (templateId != ItemTemplateId || _dropdownItemViewCreator == null)
            return base.CreateBindableView(dataContext, parent, templateId);

        if (dataContext is IToolbarItemViewModel { IsVisible: false })
            return base.CreateBindableView(dataContext, parent, templateId);

        var itemView = _dropdownItemViewCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        itemView.Content.Click += new EventHandler(OnItemClicked).AsWeak();

        return itemView;
    }

    /// <summary>
    /// Re-enumerated on every access, so an IsVisible change shows up on the next Count or lookup.
    /// Cast throws if ItemsSource holds anything that is not an IToolbarItemViewModel.
    /// </summary>
    IEnumerable<IToolbarItemViewModel> VisibleItems => ItemsSource?.Cast<IToolbarItemViewModel>()
                                                           .Where(i => i.IsVisible) ??
                                                       Array.Empty<IToolbarItemViewModel>();

    public override int Count => VisibleItems.Count();

    public override int GetPosition(object item)
    {
        return VisibleItems.GetPosition(item);
    }

    public override object GetRawItem(int position)
    {
        return VisibleItems.ElementAt(position);
    }

    public void SetDropdownItemViewCreator(
        Func<IMvxLayoutInflaterHolder, object,ViewGroup, int, ToolbarMenuItemView> itemCreator)
    {
        _dropdownItemViewCreator = itemCreator;
    }

    void OnItemClicked(object sender, EventArgs e)
    {
        var clickedView = (View)sender;

        if (clickedView.Parent is not ListView listView)
            return; // Parent is not a ListView

        // Raised before the command runs, so the popup is closed first.
        ItemClicked?.Raise();
        
        // The ListView position indexes the visible list, matching the positions this adapter
        // reported: with items A (hidden), B and C, the second row is position 1, and ElementAt(1)
        // is C.
        int itemPosition = listView.GetPositionForView(clickedView);
        var selectedMenuItemViewModel = VisibleItems.ElementAt(itemPosition);

        selectedMenuItemViewModel.Command.Execute();
    }
}
