/*
 * A row view for the toolbar menu popup that binds a toolbar item's Title to a text view and
 * converts its Kind into an icon resource. The constructor is private, so rows are made only
 * through CreateAndInitialize, which the popup adapter uses as its row factory and which calls
 * Initialize straight after construction.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Controls;

public class ToolbarMenuItemView : BaseListItemView<ToolbarMenuItemView, IToolbarItemViewModel>
{
    private ToolbarMenuItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent,
        int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
    {
    }

    public static ToolbarMenuItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder,
        object dataContext, ViewGroup parent, int templateId)
    {
        var toolbarMenuItemView =
            new ToolbarMenuItemView(layoutInflaterHolder, dataContext, parent, templateId);
        toolbarMenuItemView.Initialize();

        return toolbarMenuItemView;
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ToolbarMenuItemView, IToolbarItemViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Both child views are looked up inside Content, the inflated item template, at the point
        // the bindings are created.
        var titleTextView = Content.FindViewById<TextView>(Resource.Id.titleTextView);
        var iconImageView = Content.FindViewById<ImageView>(Resource.Id.iconImageView);

        bindingSet.BindText(titleTextView, vm => vm.Title)
            .BindImageResourceFromId(iconImageView,
                vm => vm.Kind,
                ToolbarMenuItemKindToImageConverter.Instance
            );
    }
}
