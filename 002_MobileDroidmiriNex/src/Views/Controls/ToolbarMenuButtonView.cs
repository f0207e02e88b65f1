/*
 * A toolbar button that opens a modal ListPopupWindow listing the menu view model's items. The
 * adapter is created once in the constructor, with ToolbarMenuItemView as its row factory, and its
 * ItemsSource is bound to MenuItems. The popup itself is rebuilt on each layout attach and
 * anchored to this view. A button click shows it, a click on any row closes it through the
 * adapter's ItemClicked event, and detaching dismisses it and removes both handlers.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Exceptions;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Controls;

public class ToolbarMenuButtonView : BindableView<ToolbarMenuButtonView, IToolbarMenuViewModel>
{
    readonly ToolbarMenuPopupViewAdapter _adapter;
    ListPopupWindow? _listPopupWindow;
    protected override int LayoutId => Resource.Layout.view_control_toolbar_item;
    public ToolbarMenuButtonView(Context context) : base(context, default)
    {
        _adapter = new ToolbarMenuPopupViewAdapter(context)
        {
            ItemTemplateId = Resource.Layout.listitem_toolbar_menu_item
        };
        _adapter.SetDropdownItemViewCreator(ToolbarMenuItemView.CreateAndInitialize);
    }

    Button? Button => FindViewById<Button>(Resource.Id.button);

    /// <summary>
    /// Invoked by the adapter when a row is clicked, before that row's command runs.
    /// </summary>
    void ClosePopupIfShown()
    {
        if (!_listPopupWindow.IsShowing)
            return;

        _listPopupWindow.Dismiss();
    }

    protected override void OnLayoutAttachedToWindow()
    {
        base.OnLayoutAttachedToWindow();

        SetupPopup();

        Button.Click += OnClick!;
        _adapter.ItemClicked += ClosePopupIfShown;
    }

    void OnClick(object sender, EventArgs e)
    {
        if (!Enabled || _listPopupWindow.IsShowing)
            return;

        _listPopupWindow.Show();
        // Padding is set after Show because the popup's ListView exists only once the popup is
        // showing; PostShow then refreshes the popup that is already shown.
        SetListPopupWindowTopPadding();
    }

    void SetListPopupWindowTopPadding()
    {
        _listPopupWindow.ListView.SetPaddingRelative(0, 4.DpToPx(), 0, 0);
        _listPopupWindow.PostShow();
    }

    void SetupPopup()
    {
        // Measuring with unspecified specs gives a MeasuredWidth before layout, so the popup can
        // be shifted left by the button's own width.
        Measure(0, 0);
        _listPopupWindow = new ListPopupWindow(Context.NotNull())
        {
            AnchorView = this,
            Modal = true,
            Width = 256.DpToPx(),
            HorizontalOffset = -1 * MeasuredWidth,
            VerticalOffset = (DataContext?.Kind == TabToolbarItemKind.More ? 0 : -30).DpToPx()
        };
        _listPopupWindow.SetAdapter(_adapter);
        _listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(Context, Resource.Drawable.bg_popup_menu));
    }

    /// <summary>
    /// The dismissed popup is dropped; SetupPopup builds a new one on the next attach.
    /// </summary>
    protected override void OnLayoutDetachedFromWindow()
    {
        base.OnLayoutDetachedFromWindow();

        _listPopupWindow.Dismiss();
        Button.Click -= OnClick!;
        _adapter.ItemClicked -= ClosePopupIfShown;
    }

    protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ToolbarMenuButtonView, IToolbarMenuViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindProperty(this, menuItem => menuItem.Visibility, vm => vm.IsVisible, TrueToVisibleFalseToGoneConverter.Instance);
        bindingSet.BindProperty(_adapter, v => v.ItemsSource, vm => vm.MenuItems);

        bindingSet.BindBackgroundResourceId(Button, vm => vm.Kind, TabToolbarItemKindToImageConverter.Instance);
    }
}
