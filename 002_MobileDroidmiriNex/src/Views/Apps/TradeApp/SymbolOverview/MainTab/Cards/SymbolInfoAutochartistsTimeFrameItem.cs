/*
 * Single time-frame chip inside the Autochartist card's horizontal list, created by the card's
 * view factory with an IAutochartistTimeFrameViewModel as DataContext. Tapping the root constraint
 * layout runs ClickCommand, and the name's opacity follows IsSelected through an inverted
 * converter.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using ConstraintLayout = AndroidX.ConstraintLayout.Widget.ConstraintLayout;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;

public class SymbolInfoAutochartistsTimeFrameItem : BindableView<SymbolInfoAutochartistsTimeFrameItem, IAutochartistTimeFrameViewModel>
{
    /// <summary>
    /// Only this code constructor exists, matching how the card's factory creates items; no
    /// attribute set is passed.
    /// </summary>
    public SymbolInfoAutochartistsTimeFrameItem(Context context) : base(context, null)
    {
    }

    protected override int LayoutId => Resource.Layout.v_symbol_info_autochartists_card_time_frame_item;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolInfoAutochartistsTimeFrameItem, IAutochartistTimeFrameViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindClickAndEnability(ConstraintLayout, vm => vm.ClickCommand);
        bindingSet.BindText(NameTextView, vm => vm.Name);
        // Selection is shown only by the name's opacity, via
        // InvertedBoolToHalfTransparentConverter, rather than by a separate view.
        bindingSet.BindProperty(NameTextView, v => v.Alpha, vm => vm.IsSelected, InvertedBoolToHalfTransparentConverter.Instance);
    }

    private ConstraintLayout ConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.v_symbol_info_autochartist_card_time_frame_item_constraint_layout);
    private TextView NameTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_time_frame_item_name_text);
}
